public partial class Correspondence_marksnattendance
{
    protected global::CourseBranchSemester CourseBranchSemester1;
    protected global::System.Web.UI.WebControls.DropDownList ddlYear;
}
