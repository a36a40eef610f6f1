CREATE TABLE Project(ProjectID INT, UserID INT);
CREATE TABLE ProjectBack(ProjectID INT, UserID INT, Status TEXT);
CREATE TABLE ProjectUpdate(UpdateID INTEGER PRIMARY KEY, ProjectID INT, UpdateContent TEXT, OnlyBacker INT);
CREATE TABLE UpdateComments(CommentID INTEGER PRIMARY KEY, UpdateID INT, UserID INT, UserNickName TEXT, CommentContent TEXT, IsProjectOwner INT, CreatedTime TEXT);
