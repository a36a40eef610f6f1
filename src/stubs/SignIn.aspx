<%-- 登录的替身(stand-in): 站点真正的登录在程序的另一部分 --%>
<%@ Page Language="C#" %>
<%
	Session["User_Session_key"] = new WACommon.Web.SysUser { UserId = int.Parse(Request["UserID"]), DisplayName = Request["Name"], IsAuthenticated = true };
	Response.Redirect(Request["ReturnUrl"]);
%>
