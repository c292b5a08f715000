public partial class Correspondence_dayattendancesms
{
    protected global::CourseBranchSemester CourseBranchSemester1;
    protected global::System.Web.UI.WebControls.HiddenField hdnMsg;
}
