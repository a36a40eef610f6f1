/*
 * Plain data types for projects, comments and update views, which the data layer fills from query
 * rows.
 */
using System;
using System.Data;

namespace QuasaLia.WAModel.Projects
{
	public class Project
	{
		public int UserID { get; set; }
	}

	public class ProjectBack
	{
	}

	public class UpdateComments
	{
		public int UpdateID { get; set; }
		public int UserID { get; set; }
		public string UserNickName { get; set; }
		public string CommentContent { get; set; }
		public bool IsProjectOwner { get; set; }
		public DateTime CreatedTime { get; set; }
	}

	/// <summary>
	/// 支持状态(以名称存入ProjectBack.Status)
	/// </summary>
	public enum BackStatus
	{
		SUCCESS_FROZEN,
		WAIT_SUCCESS_SETTLE
	}
}

namespace QuasaLia.WAModel.ViewModels
{
	public class UpdateViewModel
	{
		public int UpdateId { get; set; }
		public int ProjectId { get; set; }
		public int ProjectOwnerId { get; set; }
		public string UpdateContent { get; set; }
		public bool OnlyBacker { get; set; }
		/// <summary>
		/// ProjectUpdate sets this to true for list results and to false for the single-update
		/// view.
		/// </summary>
		public bool ShowContentBrief { get; set; }
		/// <summary>
		/// Holds up to three of the newest comment rows, filled by ProjectUpdate.GetUpdateViewList.
		/// </summary>
		public DataTable Comments { get; set; }
	}
}
