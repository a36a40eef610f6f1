/*
 * Shows a project's updates in a repeater, each with its own comment list, showing either a
 * summary or the full text and hiding backer-only updates from viewers who don't qualify. Setting
 * UpdateList binds the repeater and then looks up the project named by the ProjectID request
 * value, keeping its creator's ID in view state. Repeater commands either save a new comment on
 * one update or rebind the repeater with a single update. The logged-in user is read from session
 * state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using QuasaLia.WADAL.Projects;
using QuasaLia.WAModel.Projects;
using QuasaLia.WADAL.Users;
using QuasaLia.WAModel.ViewModels;

public partial class Project_UserControls_ProjectUpdateList : System.Web.UI.UserControl
{
	#region dal
	private QuasaLia.WADAL.Projects.UpdateComments dalComment = new QuasaLia.WADAL.Projects.UpdateComments();
	private QuasaLia.WADAL.Projects.Project dalProject = new QuasaLia.WADAL.Projects.Project();
	private QuasaLia.WADAL.Projects.ProjectUpdate dalUpdate = new QuasaLia.WADAL.Projects.ProjectUpdate();
	private QuasaLia.WADAL.Projects.ProjectBack dalBack = new QuasaLia.WADAL.Projects.ProjectBack();
	private QuasaLia.WADAL.Users.User dalUser = new QuasaLia.WADAL.Users.User();
	#endregion

	#region 属性
	/// <summary>
	/// 动态设置项目更新及评论列表
	/// </summary>
	public List<QuasaLia.WAModel.ViewModels.UpdateViewModel> UpdateList
	{
		set
		{
			this.repeaterUpdateList.DataSource = value;
			this.repeaterUpdateList.DataBind();

			// The owner ID is stored after binding because only the item commands read it, and
			// view state keeps it across postbacks in which this setter is not called.
			QuasaLia.WAModel.Projects.Project project = dalProject.GetModel(int.Parse(Request["ProjectID"]));
			OwnerID = project.UserID;
		}
	}

	/// <summary>
	/// 获取当前登录用户是否为当前项目的支持者
	/// </summary>
	public bool CurrentUserIsBacker
	{
		get
		{
			if (this.CurrentUser == null)
				return false;
			// Any back record for this project and user counts here, whatever its status, and the
			// project's creator also counts as a backer.
			if (dalBack.GetList("ProjectID=" + int.Parse(Request["ProjectID"]) + " and  UserID=" + CurrentUser.UserId).Tables[0].Rows.Count > 0)
				return true;
			else
			{
				if (dalProject.GetModel(int.Parse(Request["ProjectID"])).UserID == CurrentUser.UserId)
					return true;
				else
					return false;
			}
		}
	}

	/// <summary>
	/// 获取当前登录用户对象
	/// </summary>
	public WACommon.Web.SysUser CurrentUser
	{
		get
		{
			if (Session["User_Session_key"] == null)
				return null;

			return Session["User_Session_key"] as WACommon.Web.SysUser;
		}
	}

	/// <summary>
	/// 获取或设置项目创建者的ID
	/// </summary>
	public int OwnerID
	{
		get
		{
			// Returns 0 until UpdateList has been set at least once.
			if (ViewState["OwnerID"] == null)
				return 0;

			return int.Parse(ViewState["OwnerID"].ToString());
		}
		set
		{
			ViewState["OwnerID"] = value;
		}
	}
	#endregion

	protected void Page_Load(object sender, EventArgs e)
	{

	}

	#region 事件处理
	protected void repeaterUpdateList_ItemCommand(object source, RepeaterCommandEventArgs e)
	{
		//发表评论
		if (e.CommandName == "ADDCOMMENT")
		{
			WACommon.Web.SysUser user = Session["User_Session_key"] as WACommon.Web.SysUser;
			if (user == null)
				return;
			TextBox tb = e.Item.FindControl("txtComment") as TextBox;
			// CommandArgument carries the ID of the update being commented on.
			int updateid = int.Parse(e.CommandArgument.ToString());
			QuasaLia.WAModel.Projects.UpdateComments comment = new QuasaLia.WAModel.Projects.UpdateComments();
			comment.CommentContent = tb.Text;
			comment.CreatedTime = DateTime.Now;
			// The comment is flagged as the owner's by comparing against the OwnerID kept in view
			// state.
			if (this.CurrentUser != null && this.CurrentUser.UserId == OwnerID)
				comment.IsProjectOwner = true;
			else
				comment.IsProjectOwner = false;
			comment.UpdateID = updateid; 
			comment.UserID = user.UserId;
			comment.UserNickName = user.DisplayName;
			dalComment.Add(comment);

			Project_UserControls_CommentList commentslist = e.Item.FindControl("cl1") as Project_UserControls_CommentList;
			int totalrecord = 0;
			// Only this item's comment list is reloaded from the stored comments, so the new
			// comment appears without rebinding the whole repeater.
			commentslist.ListComments = dalComment.GetTableList(3, "UpdateID=" + updateid, ref totalrecord);

			// Cleared only after the comment is saved, so the text stays in the box if an earlier
			// step throws.
			tb.Text = string.Empty;
		}

		if (e.CommandName == "VIEWDETAIL")
		{
			int updateid=int.Parse(e.CommandArgument.ToString());
			List<UpdateViewModel> list = new List<UpdateViewModel>();
			list.Add(dalUpdate.GetUpdateView(updateid));
			// Going through the setter rebinds the repeater with just this update and reloads the
			// owner ID.
			UpdateList = list;
		}

	}
	#endregion

	protected void repeaterUpdateList_ItemDataBound(object sender, RepeaterItemEventArgs e)
	{
		QuasaLia.WAModel.ViewModels.UpdateViewModel update = e.Item.DataItem as QuasaLia.WAModel.ViewModels.UpdateViewModel;
		Project_UserControls_CommentList commentslist = e.Item.FindControl("cl1") as Project_UserControls_CommentList;
		commentslist.ListComments = update.Comments;

		HtmlControl only = e.Item.FindControl("onlybacker") as HtmlControl;
		HtmlControl pub = e.Item.FindControl("public") as HtmlControl;
		Label text = e.Item.FindControl("lblUpdateContent") as Label;
		if (update.ShowContentBrief)
		{
			// For a brief view, the text comes from Utility.GetContentSummary, called with 200 and
			// true.
			text.Text = Utility.GetContentSummary(update.UpdateContent, 200, true);
		}
		else
		{
			text.Text = update.UpdateContent;
		}

		// Exactly one of the two blocks is visible: the public content, or the backer-only block.
		if (IsShowUpdate(update))
		{
			only.Visible = false;
			pub.Visible = true;
		}
		else
		{
			only.Visible = true;
			pub.Visible = false;
		}

	}

	/// <summary>
	/// 判断用户是否有权限查看项目更新内容
	/// </summary>
	private bool IsShowUpdate(QuasaLia.WAModel.ViewModels.UpdateViewModel update)
	{
		// Updates that are not backer-only are shown to everyone.
		bool show = true;
		if (update.OnlyBacker == true)
		{
			if (this.CurrentUser != null && this.CurrentUser.IsAuthenticated)
			{
				// A logged-in user sees a backer-only update only if they have a back record for
				// the project in one of the two listed statuses.
				if (dalBack.GetModelList("ProjectID=" + update.ProjectId + " AND UserID=" + CurrentUser.UserId + " AND (Status='" + BackStatus.SUCCESS_FROZEN
						+ "' or Status='" + BackStatus.WAIT_SUCCESS_SETTLE + "')").Count <= 0)
					show = false;
			}
			else
				show = false;
		}
		// This check runs last, so the project owner sees every update even when the steps above
		// set show to false.
		if (this.CurrentUser != null && update.ProjectOwnerId == this.CurrentUser.UserId)
		{
			show = true;
		}
		return show;
	}

}
