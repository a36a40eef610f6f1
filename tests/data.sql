INSERT INTO Project VALUES(1,9);
INSERT INTO ProjectBack VALUES(1,2,'SUCCESS_FROZEN'),(1,3,'WAIT_SUCCESS_SETTLE'),(1,4,'OTHER');
INSERT INTO ProjectUpdate VALUES(1,1,'Secret',1),(2,1,'<b>Hi</b>'||printf('%.210c','x'),0);
INSERT INTO UpdateComments VALUES(1,2,2,'Ann','Old',0,'2026-01-01'),(2,2,2,'Ann','New',0,'2026-01-02');
