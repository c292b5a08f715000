using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

/// <summary>Course, branch and semester choosers (ddlCourse, ddlBranch, ddlSemester) that the pages' scripts read.</summary>
public partial class WUCCourseBranch : System.Web.UI.UserControl
{
    protected string CourseOptions, BranchesJson, SemestersJson;

    protected void Page_Load(object sender, EventArgs e)
    {
        DataTableCollection tables = new NsCAPDAL.CAPAdminDAL().GetCourses(true);
        StringBuilder sb = new StringBuilder();
        foreach (DataRow dr in tables[0].Rows)
            sb.Append("<option value='" + dr["CourseId"] + "'>" + HttpUtility.HtmlEncode(dr["CourseName"].ToString()) + "</option>");
        CourseOptions = sb.ToString();
        BranchesJson = ToJson(tables[1], "BranchId", "BranchName");
        SemestersJson = ToJson(tables[2], "SemesterId", "SemesterName");
    }

    static string ToJson(DataTable table, string idColumn, string nameColumn)
    {
        List<object[]> items = new List<object[]>();
        foreach (DataRow dr in table.Rows)
            items.Add(new object[] { dr[idColumn], dr["CourseId"], dr[nameColumn] });
        return new JavaScriptSerializer().Serialize(items).Replace("</", "<\\/");
    }
}
