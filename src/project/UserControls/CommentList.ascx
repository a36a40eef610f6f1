<%@ Control Language="C#" AutoEventWireup="true" CodeFile="CommentList.ascx.cs" Inherits="Project_UserControls_CommentList" %>
<asp:Repeater ID="repeaterComments" runat="server">
	<ItemTemplate>
		<p><%# Eval("UserNickName") %><%# Convert.ToBoolean(Eval("IsProjectOwner")) ? "(发起人)" : "" %>: <%# Eval("CommentContent") %></p>
	</ItemTemplate>
</asp:Repeater>
