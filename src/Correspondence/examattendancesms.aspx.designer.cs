public partial class Correspondence_examattendancesms
{
    protected global::CourseBranchSemester CourseBranchSemester1;
}
