/*
 * Tests the marks and attendance pages and the marks SMS page against the seeded students,
 * subjects and exams. Sent messages are counted by how far TestHost.Outbox grows during a call.
 * Rows or settings a test changes are put back in a finally block, so later tests see the seed
 * data. Non-public handlers are reached by reflection on pages that TestHost.WithControls has
 * given controls.
 */
using System.Linq;
using System.Reflection;
using Xunit;

namespace CAP.Tests
{
    public class MarksTests
    {
        public MarksTests()
        {
            // xUnit builds a new instance for each test, so every test starts signed in as user 2
            // of department 1.
            TestHost.SignIn(2, departmentId: 1);
        }

        [Fact]
        public void InternalMarksAreShownAndSentToParentsAndStudents()
        {
            // With no send status stored, the marks report shows no sent banner until SendSMS
            // below records one.
            Db.Run("Delete From tblSMSSendStatus");
            var page = new Correspondence_marksnattendance();
            Assert.Contains("<option value='1'>Mid-I</option>", page.FillInternals(1, 1));
            string marks = page.ShowInternalMarks(1, 1, 1, 1, 1);
            Assert.Contains(">21CS001</td><td align='left'>Kiran Naidu</td><td>21</td><td>18</td>", marks);
            // Harsha Vardhan's first mark is shown as A in red bold, and the second as NC.
            Assert.Contains(">2105001</td><td align='left'>Harsha Vardhan</td><td style='color:red;font-weight:bold'>A</td><td>NC</td>", marks);
            Assert.DoesNotContain("SMS sent to this exam", marks);

            int sent = TestHost.Outbox().Length;
            // One parent message and one student message are sent for exam 1; the page answers "~"
            // and the Outbox gains two entries.
            Assert.Equal("~", page.SendSMS(new[] { "21CS001" }, new[] { "9849100001" }, new[] { "Dear Parent, DS-21" }, "B",
                new[] { "9849200001" }, new[] { "Dear Student, DS-21" }, "M", 1, 1, 1, 1));
            Assert.Equal(2, TestHost.Outbox().Length - sent);
            Assert.Contains("SMS sent to this exam on", page.ShowInternalMarks(1, 1, 1, 1, 1));

            string bySubject = page.ShowStudentsList(1, 1, 1, 0, 1, 1, 0, new[] { 1, 2 }, new[] { "DS", "DL" });
            // The parent's number is carried in the title of the roll-number cell, and each mark
            // in a value attribute.
            Assert.Contains("title=\"9849100001\">21CS001</td>", bySubject);
            Assert.Contains("value=\"21\">21</td>", bySubject);

            // A student inserted straight into the tables for the same class must appear in the
            // list; the finally block deletes both rows whatever the assertion does.
            Db.Run("Insert Into tblStudents (StudentId, StudentName) Values (40000, 'Lohith Kumar');"
                + " Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, SectionId, Batch) Values ('21CS040', 40000, 1, 1, 1, 1, 2021)");
            try
            {
                Assert.Contains("Lohith Kumar", page.ShowStudentsList(1, 1, 1, 0, 1, 1, 0, new[] { 1, 2 }, new[] { "DS", "DL" }));
            }
            finally
            {
                Db.Run("Delete From tblRollNumbers Where StudentId = 40000; Delete From tblStudents Where StudentId = 40000");
            }
        }

        [Fact]
        public void AttendanceOfAMonthTillNowAndBetweenDates()
        {
            var page = new Correspondence_marksnattendance();
            // The month is given as MM/yyyy, and November 2026 has no attendance recorded.
            string month = page.ShowMonthlyAttendance(1, 1, 1, 1, "12/2026");
            Assert.Contains("Batch-1</td><td style='width:20%' align='left'></td><td>1</td><td>0</td><td>1</td>", month);
            Assert.Contains(">21CS001</td><td align='left'>Kiran Naidu</td><td>0</td><td>0</td><td>0</td>", month);
            Assert.Contains(">2105001</td><td align='left'>Harsha Vardhan</td><td>1</td><td>0</td><td>1</td>", month);
            Assert.Contains("No attendance in this month/year", page.ShowMonthlyAttendance(1, 1, 1, 1, "11/2026"));
            Assert.Contains("Harsha Vardhan", page.ShowAllAttendance(1, 1, 1, 1, ""));

            string between = page.ShowAttendanceNew(1, 1, 1, 1, "01/12/2026", "13/12/2026", "", "", false, false);
            Assert.Contains("Kiran Naidu</td><td >0</td><td >0</td><td >0</td><td >0</td>", between);
            // With LT and 50, the list keeps Kiran Naidu, whose counts are all zero, and drops
            // Harsha Vardhan.
            string low = page.ShowAttendanceNew(1, 1, 1, 1, "01/12/2026", "13/12/2026", "LT", "50", false, false);
            Assert.Contains("Kiran Naidu", low);
            Assert.DoesNotContain("Harsha", low);
        }

        [Fact]
        public void ExternalMarksOfTheCurrentAndTheEarlierExamSystem()
        {
            var page = new Correspondence_marksnattendance();
            string external = page.ShowExternalMarks(1, 1, 1, 1, 1);
            Assert.Contains("Kiran Naidu", external);
            Assert.Contains("Pass", external);
            Assert.Contains("Fail", external);
            string old = page.ShowExternalMarks_Old(1, 1, 1, 1, 1);
            Assert.Contains("<td align='center'>68</td><td align='center'>A</td>", old);
        }

        [Fact]
        public void ResultOfARollNumberGoesToItsParentsTenDigitNumber()
        {
            var page = new Correspondence_markssms();
            // The parent's number comes back as a long of ten digits.
            Assert.Equal(9849100008L, new NsCAPDAL.CAPAdminDAL().GetParentMobileByRollno("2105001"));
            // An unknown roll number gets this message in place of a send.
            Assert.Equal("No mobile number found for father/mother in the database", page.GenerateMarksSMS("21XX", "M"));

            int sent = TestHost.Outbox().Length;
            Assert.Equal("Sent", page.SendMarksSMS("2105001", 9849100008L, "M"));
            string message = TestHost.Outbox().Last();
            Assert.Contains("\"mobile\": \"9849100008\"", message);
            Assert.Contains("A21-8(CSE) Held-Nov-2026   DS-83,DL-AB,", message);
            // The send is also recorded in tblSeedSMS, matched here by roll number and mobile
            // compared as numbers.
            Assert.Equal(1L, Db.Scalar("Select Count(*) From tblSeedSMS Where RollNo = 2105001 And MobileNo = 9849100008"));
            // Type D still answers Sent, but the text that goes out is the invalid-format notice.
            Assert.Equal("Sent", page.GenerateMarksSMS("2105001", "D"));
            Assert.Contains("Invalid markalert format.Valid: A21-8()", TestHost.Outbox().Last());
            Assert.Equal(2, TestHost.Outbox().Length - sent);

            // The template is lengthened by repeating a phrase three times, and the marks part
            // must still reach the message; the finally block restores the stored text.
            Db.Run("Update tblMarkSMSTemplates Set TemplateText = 'Dear Parent, ' || Repeat('the results of the end examinations held this month, ', 3) || '{M}' Where TemplateId = 1");
            try
            {
                page.SendMarksSMS("2105001", 9849100008L, "M");
                Assert.Contains("Held-Nov-2026   DS-83,DL-19,", TestHost.Outbox().Last());
            }
            finally
            {
                Db.Run("Update tblMarkSMSTemplates Set TemplateText = 'Dear Parent, the results of your ward {M}' Where TemplateId = 1");
            }
        }

        [Fact]
        public void AResultTheGatewayRefusesIsReportedNotShownAsSent()
        {
            // A number the gateway refuses is given to the parent of student 8 and restored in
            // finally.
            Db.Run("Update tblParents Set MobileNumber = '5550100008' Where StudentId = 8");
            try
            {
                Assert.Equal("5550100008: Invalid mobile number", new Correspondence_markssms().GenerateMarksSMS("2105001", "M"));

                var page = TestHost.WithControls(new Correspondence_markssms());
                page.Find<System.Web.UI.WebControls.TextBox>("txtRollNumber").Text = "2105001";
                // The click handler is non-public, so it is invoked by reflection with a null
                // sender.
                typeof(Correspondence_markssms).GetMethod("btnSendResult_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, System.EventArgs.Empty });
                // The refusal is reported in divReport rather than shown as a send.
                Assert.Contains("5550100008: Invalid mobile number", page.Find<System.Web.UI.HtmlControls.HtmlGenericControl>("divReport").InnerHtml);
            }
            finally
            {
                Db.Run("Update tblParents Set MobileNumber = '9849100008' Where StudentId = 8");
            }
        }

        [Fact]
        public void MarksSheetGoesToTheParentsOfItsStudents()
        {
            var page = TestHost.WithControls(new Correspondence_markssms());
            // Row one names the columns, row two puts CSE under RollNo, and each later row is one
            // student with marks under the subject headings DS and DL.
            string sheet = TestHost.Workbook("Sheet1", new object[] { "SNo", "Name", "RollNo", "DS", "DL" }, new object[] { "", "", "CSE", "", "" },
                new object[] { 1, "Kiran", "21CS001", 21, 18 }, new object[] { 2, "Priya", "21CS002", 15, 23 });
            int sent = TestHost.Outbox().Length;
            // SMSSending takes the exam name, month, maximum marks, sheet name and the value
            // Workbook returned, and sends one message per student row.
            typeof(Correspondence_markssms).GetMethod("SMSSending", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { "Mid-I", "Oct 2026", "25", "Sheet1", sheet });
            string[] messages = TestHost.Outbox().Skip(sent).ToArray();
            Assert.Equal(2, messages.Length);
            // Each mark is written as its heading followed by its value, so Kiran's 21 and 18
            // become DS21, DL18.
            Assert.Contains("Dear Parent, Kiran scored the following marks in the Mid-I conducted in Oct 2026(Max:25)DS21, DL18, ", messages[0]);
        }
    }
}
