/*
 * Assigning ListComments binds the comment table to the repeater at once, and the property has no
 * getter.
 */
using System.Data;

public partial class Project_UserControls_CommentList : System.Web.UI.UserControl
{
	/// <summary>
	/// 设置并绑定评论列表
	/// </summary>
	public DataTable ListComments
	{
		set
		{
			this.repeaterComments.DataSource = value;
			this.repeaterComments.DataBind();
		}
	}
}
