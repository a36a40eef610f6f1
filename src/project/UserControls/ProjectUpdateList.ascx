<%@ Control Language="C#" AutoEventWireup="true" CodeFile="ProjectUpdateList.ascx.cs" Inherits="Project_UserControls_ProjectUpdateList" %>
<%@ Register Src="CommentList.ascx" TagName="CommentList" TagPrefix="uc" %>
<asp:Repeater ID="repeaterUpdateList" runat="server" OnItemCommand="repeaterUpdateList_ItemCommand" OnItemDataBound="repeaterUpdateList_ItemDataBound">
	<ItemTemplate>
		<div id="public" runat="server">
			<asp:Label ID="lblUpdateContent" runat="server" />
			<asp:LinkButton runat="server" CommandName="VIEWDETAIL" CommandArgument='<%# Eval("UpdateId") %>' Text="查看详情" />
			<uc:CommentList ID="cl1" runat="server" />
			<asp:PlaceHolder runat="server" Visible='<%# CurrentUserIsBacker %>'>
				<asp:TextBox ID="txtComment" runat="server" TextMode="MultiLine" />
				<asp:Button runat="server" CommandName="ADDCOMMENT" CommandArgument='<%# Eval("UpdateId") %>' Text="发表评论" />
			</asp:PlaceHolder>
		</div>
		<div id="onlybacker" runat="server">此更新仅对支持者可见</div>
	</ItemTemplate>
</asp:Repeater>
