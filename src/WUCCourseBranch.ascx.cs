/*
 * Loads courses, branches and semesters once per load and turns them into strings for the markup:
 * the courses as ready <option> tags, and the branches and semesters as JSON arrays of [id,
 * CourseId, name], so each item carries the course it belongs to.
 */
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
    protected DataTableCollection Courses;

    protected void Page_Load(object sender, EventArgs e)
    {
        // GetCourses(true) is read as three tables in order (courses, branches, semesters), and
        // every row of each needs a CourseId column.
        Courses = new NsCAPDAL.CAPAdminDAL().GetCourses(true);
        CourseOptions = Options(Courses[0], "CourseId", "CourseName", 0, 0);
        BranchesJson = ToJson(Courses[1], "BranchId", "BranchName");
        SemestersJson = ToJson(Courses[2], "SemesterId", "SemesterName");
    }

    // The options of the rows (of one course, when courseId is not 0), the chosen one selected.
    protected static string Options(DataTable table, string idColumn, string nameColumn, int chosen, int courseId)
    {
        StringBuilder sb = new StringBuilder();
        foreach (DataRow dr in table.Rows)
            if (courseId == 0 || Convert.ToInt32(dr["CourseId"]) == courseId)
                sb.Append("<option value='" + dr[idColumn] + "'" + (Convert.ToInt32(dr[idColumn]) == chosen ? " selected='selected'" : "") + ">"
                    + HttpUtility.HtmlEncode(dr[nameColumn].ToString()) + "</option>");
        return sb.ToString();
    }

    static string ToJson(DataTable table, string idColumn, string nameColumn)
    {
        List<object[]> items = new List<object[]>();
        foreach (DataRow dr in table.Rows)
            items.Add(new object[] { dr[idColumn], dr["CourseId"], dr[nameColumn] });
        // Replacing "</" with "<\/" stops a name such as "</script>" from closing an inline script
        // block, and JSON still reads it as the same string.
        return new JavaScriptSerializer().Serialize(items).Replace("</", "<\\/");
    }
}
