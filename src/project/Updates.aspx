<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Updates.aspx.cs" Inherits="Project_Updates" %>
<%@ Register Src="UserControls/ProjectUpdateList.ascx" TagName="ProjectUpdateList" TagPrefix="uc" %>
<html>
<head><title>项目更新</title></head>
<body>
	<form id="form1" runat="server">
		<uc:ProjectUpdateList ID="updateList" runat="server" />
	</form>
</body>
</html>
