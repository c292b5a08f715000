using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace CAP.Tests
{
    public class AttendanceTests
    {
        public AttendanceTests()
        {
            TestHost.SignIn(2, departmentId: 1);
        }

        [Fact]
        public void DayAttendanceShowsTheAbsenteesAndThenThatTheSmsWent()
        {
            Db.Run("Delete From tblSMSSendStatus");
            var page = new Correspondence_dayattendancesms();
            string day = page.ShowDayAttendance(1, 1, 1, 1, "12/12/2026", "B.Tech", "CSE", "I-I");
            Assert.Contains("title='9849100001'>21CS001</td><td  align='left'>Kiran Naidu</td><td>A</td><td>A</td><td>-</td>", day);
            Assert.DoesNotContain("SMS sent to this day", day);

            int sent = TestHost.Outbox().Length;
            Assert.Equal("", page.SendSMSToAbsentees(new[] { "21CS001" }, new[] { "9849100001" }, new[] { "Absent for the periods 1, 2" }, 1, 1, 1, "12/12/2026"));
            Assert.Equal(1, TestHost.Outbox().Length - sent);
            Assert.Contains("SMS sent to this day 12/12/2026 on ", page.ShowDayAttendance(1, 1, 1, 1, "12/12/2026", "", "", ""));
            Assert.Contains("by Lakshmi Devi", page.ShowDayAttendance(1, 1, 1, 1, "12/12/2026", "", "", ""));
            Assert.Contains("No attendance on selected date", page.ShowDayAttendance(1, 1, 1, 1, "11/12/2026", "", "", ""));
        }

        [Fact]
        public void AbsenteesOfEachBranchAndSectionAreListed()
        {
            Db.Run("Delete From tblSMSSendStatus");
            string absentees = new Correspondence_dayattendancesmsnew().FillAbsentStudents(1, 1, new[] { 1, 2 }, new[] { "CSE", "ECE" }, 2021, 0, "12/12/2026");
            Assert.Contains("id='tbl_1111'", absentees);
            Assert.Contains("value='9849100001' />", absentees);
            Assert.Contains("<td>A</td><td>A</td><td>-</td>", absentees);
            Assert.Contains("ECE</td></tr><tr><td valign='top' colspan='2'><span class='style24'>No attendance on selected date", absentees);
        }

        [Fact]
        public void ExamAbsenteesParentsAreSentTheSubjectsMissed()
        {
            var page = new Correspondence_examattendancesms();
            Assert.Contains("<option value='1'>Mid-I</option>", page.FillExamTypes(1, 1));
            Assert.DoesNotContain("DS Lab", page.FillSubjects(1, 1, 1));
            string list = page.ShowStudentsList(1, 1, 1, 0, 1, new[] { 1, 2 }, new[] { "Data Structures", "Digital Logic" });
            Assert.Contains("<td><input type='checkbox'  checked='checked'></td><td align='left' title=\"9849100001\">21CS001</td><td align='left'>Kiran Naidu</td><td>P</td><td>A</td>", list);
            Assert.Contains("<td>-</td>", page.ShowStudentsList(1, 1, 1, 1, 1, new[] { 4 }, new[] { "Economics" }));

            int sent = TestHost.Outbox().Length;
            Assert.Equal("", page.SendExamAttendanceSMS(new[] { "21CS001" }, new[] { "9849100001" }, new[] { "Absent for Mid-I in Digital Logic" }));
            Assert.Equal(1, TestHost.Outbox().Length - sent);
        }

        static string AttendanceSheet()
        {
            return TestHost.Workbook("Sheet1", new object[] { "SNo", "RollNo", "Name", "Percentage" }, new object[] { "", "CSE", "", "" },
                new object[] { 1, "21CS001", "Kiran", 82.5 }, new object[] { 2, "21CS002", "Priya", 64 }, new object[] { 3, "21XX999", "Nobody", 90 });
        }

        [Fact]
        public void AttendanceSheetGoesToTheParentsOfItsStudents()
        {
            var page = TestHost.WithControls(new Correspondence_attendancesms());
            int sent = TestHost.Outbox().Length;
            typeof(Correspondence_attendancesms).GetMethod("SendSMS", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { "Nov, 2026", "Sheet1", AttendanceSheet() });
            string[] messages = TestHost.Outbox().Skip(sent).ToArray();
            Assert.Equal(2, messages.Length);
            Assert.Contains("Kiran Naidu has put up 82.50% attendance up to Nov, 2026", messages[0]);
            Assert.Contains("9849100002", messages[1]);

            string missing = AttendanceSheet();
            typeof(Correspondence_attendancesms).GetMethod("SendSMS", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { "Nov, 2026", "Attendance", missing });
            Assert.Contains("is not a valid name", page.Find<System.Web.UI.HtmlControls.HtmlGenericControl>("divReport").InnerHtml);
            Assert.False(File.Exists(missing));
        }

        [Fact]
        public void AttendanceSheetIsStoredByRollNumber()
        {
            byte[] sheet = File.ReadAllBytes(AttendanceSheet());
            Assert.Equal("Attendance of Nov 2026 stored for 2 student(s)", new NsCAPDAL.AttendanceUploadDAL().UploadAttendance("Nov", 2026, sheet, "cap", "Sheet1"));
            Assert.Equal(82.5m, Db.Scalar("Select Percentage From tblMonthlyAttendance Where RollNo = '21CS001' And AttMonth = 'Nov'"));
            Assert.Contains("is not a valid name", new NsCAPDAL.AttendanceUploadDAL().UploadAttendance("Nov", 2026, sheet, "cap", "Marks"));
        }
    }
}
