/*
 * On first load, lists the updates of the project given by the ProjectID request value.
 */
using System;

public partial class Project_Updates : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
			updateList.UpdateList = new QuasaLia.WADAL.Projects.ProjectUpdate().GetUpdateViewList("ProjectID=" + int.Parse(Request["ProjectID"]));
	}
}
