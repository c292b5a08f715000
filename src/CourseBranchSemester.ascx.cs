/*
 * Reads the course, branch, semester and section that a postback chose directly from the posted
 * form. Before rendering, it builds the four choosers' option lists from the base class's Courses
 * tables and from the sections. Each list gets its chooser's posted id, and the branch and
 * semester lists also get the posted course id.
 */
using System;
using System.Data;

/// <summary>
/// Course, branch, semester and section choosers: CourseId, BranchId, SemesterId and SectionId are what a postback
/// chose; CourseMethods, BranchMethods, SemesterMethods and SectionMethods are scripts run when each one changes.
/// </summary>
public partial class CourseBranchSemester : WUCCourseBranch
{
    protected string BranchOptions, SemesterOptions, SectionOptions;

    /// <summary>
    /// These are kept in view state so the scripts a page sets survive its postbacks. Each is null
    /// until it is set.
    /// </summary>
    public string CourseMethods { get { return (string)ViewState["CourseMethods"]; } set { ViewState["CourseMethods"] = value; } }
    public string BranchMethods { get { return (string)ViewState["BranchMethods"]; } set { ViewState["BranchMethods"] = value; } }
    public string SemesterMethods { get { return (string)ViewState["SemesterMethods"]; } set { ViewState["SemesterMethods"] = value; } }
    public string SectionMethods { get { return (string)ViewState["SectionMethods"]; } set { ViewState["SectionMethods"] = value; } }

    public int CourseId { get { return Chosen("ddlCourse"); } }
    public int BranchId { get { return Chosen("ddlBranch"); } }
    public int SemesterId { get { return Chosen("ddlSemester"); } }
    public int SectionId { get { return Chosen("ddlSection"); } }

    int Chosen(string chooser)
    {
        int id;
        // The posted field's name is the control's UniqueID, then "$", then the chooser's name. A
        // missing or non-numeric value, as on a first request, gives 0.
        return int.TryParse(Request.Form[UniqueID + "$" + chooser], out id) ? id : 0;
    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        // Courses[0], [1] and [2] are read with course, branch and semester columns. Sections come
        // from a new CAPAdminDAL, so every render queries them again.
        CourseOptions = Options(Courses[0], "CourseId", "CourseName", CourseId, 0);
        BranchOptions = Options(Courses[1], "BranchId", "BranchName", BranchId, CourseId);
        SemesterOptions = Options(Courses[2], "SemesterId", "SemesterName", SemesterId, CourseId);
        SectionOptions = Options(new NsCAPDAL.CAPAdminDAL().GetSections(), "SectionId", "SectionName", SectionId, 0);
    }
}
