/*
 * Reads and writes project data in SQLite for the update pages, with each query running through
 * DbHelper.Query against the "WA" connection string. ProjectUpdate joins each update with its
 * project to get the owner id, then calls UpdateComments for the newest three comments of that
 * update, so each row costs one extra query. GetUpdateView reuses that list for a single id and
 * turns off the brief display.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;
using QuasaLia.WAModel.ViewModels;

namespace QuasaLia.WADAL.Projects
{
	public static class DbHelper
	{
		/// <summary>
		/// 执行SQL并返回结果表, 参数依次为@p0, @p1...
		/// </summary>
		public static DataTable Query(string sql, params object[] values)
		{
			// The adapter opens and closes the connection itself during Fill, so no explicit
			// connection handling is needed here.
			SqliteDataAdapter adapter = new SqliteDataAdapter(sql, ConfigurationManager.ConnectionStrings["WA"].ConnectionString);
			// Values bind by position: the first extra argument becomes @p0, the second becomes
			// @p1, and so on.
			for (int i = 0; i < values.Length; i++)
				adapter.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
			DataTable table = new DataTable();
			adapter.Fill(table);
			return table;
		}
	}

	public class Project
	{
		public WAModel.Projects.Project GetModel(int projectId)
		{
			return new WAModel.Projects.Project { UserID = Convert.ToInt32(DbHelper.Query("SELECT UserID FROM Project WHERE ProjectID=" + projectId).Rows[0][0]) };
		}
	}

	public class ProjectBack
	{
		public DataSet GetList(string strWhere)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(DbHelper.Query("SELECT * FROM ProjectBack WHERE " + strWhere));
			return ds;
		}

		public List<WAModel.Projects.ProjectBack> GetModelList(string strWhere)
		{
			List<WAModel.Projects.ProjectBack> list = new List<WAModel.Projects.ProjectBack>();
			foreach (DataRow row in GetList(strWhere).Tables[0].Rows)
				list.Add(new WAModel.Projects.ProjectBack());
			return list;
		}
	}

	public class UpdateComments
	{
		public void Add(WAModel.Projects.UpdateComments model)
		{
			// The first column receives NULL, and the six values fill the columns after it in
			// table order, so the argument order must match the table's column order.
			DbHelper.Query("INSERT INTO UpdateComments VALUES(NULL,@p0,@p1,@p2,@p3,@p4,@p5)",
				model.UpdateID, model.UserID, model.UserNickName, model.CommentContent, model.IsProjectOwner, model.CreatedTime);
		}

		/// <summary>
		/// 取最新的top条评论, totalrecord返回评论总数
		/// </summary>
		public DataTable GetTableList(int top, string strWhere, ref int totalrecord)
		{
			// The count covers every matching comment, while the returned table holds at most top
			// rows, newest first.
			totalrecord = Convert.ToInt32(DbHelper.Query("SELECT COUNT(*) FROM UpdateComments WHERE " + strWhere).Rows[0][0]);
			return DbHelper.Query("SELECT * FROM UpdateComments WHERE " + strWhere + " ORDER BY CreatedTime DESC LIMIT " + top);
		}
	}

	public class ProjectUpdate
	{
		/// <summary>
		/// 取更新列表(新的在前, 显示摘要), 每条带最新3条评论
		/// </summary>
		public List<UpdateViewModel> GetUpdateViewList(string strWhere)
		{
			List<UpdateViewModel> list = new List<UpdateViewModel>();
			int totalrecord = 0;
			foreach (DataRow row in DbHelper.Query("SELECT * FROM ProjectUpdate JOIN Project USING(ProjectID) WHERE " + strWhere + " ORDER BY UpdateID DESC").Rows)
			{
				UpdateViewModel update = new UpdateViewModel();
				update.UpdateId = Convert.ToInt32(row["UpdateID"]);
				update.ProjectId = Convert.ToInt32(row["ProjectID"]);
				update.ProjectOwnerId = Convert.ToInt32(row["UserID"]);
				update.UpdateContent = row["UpdateContent"].ToString();
				update.OnlyBacker = Convert.ToBoolean(row["OnlyBacker"]);
				update.ShowContentBrief = true;
				// totalrecord is shared across iterations and overwritten each time, so only the
				// per-update three newest comments are kept.
				update.Comments = new UpdateComments().GetTableList(3, "UpdateID=" + update.UpdateId, ref totalrecord);
				list.Add(update);
			}
			return list;
		}

		public UpdateViewModel GetUpdateView(int updateId)
		{
			// An unknown updateId yields an empty list, and indexing [0] then throws.
			UpdateViewModel update = GetUpdateViewList("UpdateID=" + updateId)[0];
			update.ShowContentBrief = false;
			return update;
		}
	}
}

namespace QuasaLia.WADAL.Users
{
	public class User
	{
	}
}
