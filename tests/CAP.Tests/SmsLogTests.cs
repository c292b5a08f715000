/*
 * Tests the group SMS, log clearing and log report pages against tblSMSLog, which each test's
 * constructor empties before signing in as user 2. Log entries are inserted directly, dated today
 * in Indian time, and the pages are asked about Today so that they see exactly those rows. Gateway
 * sends are counted by how much TestHost.Outbox grows.
 */
using System.Linq;
using GSMCommunication;
using Xunit;

namespace CAP.Tests
{
    public class SmsLogTests
    {
        /// <summary>
        /// Formatted as dd/MM/yyyy, the form in which the report pages take their date arguments.
        /// </summary>
        static readonly string Today = General.ConvertUTCTimeToIndianTime().ToString("dd/MM/yyyy");

        public SmsLogTests()
        {
            Db.Run("Delete From tblSMSLog");
            TestHost.SignIn(2);
        }

        static void Log(string code, string mobile, int sender)
        {
            // Parameters are named by their position in the value list, so @p2 is the sender and
            // @p3 the date, even though they appear in the other order in the SQL.
            Db.Run("Insert Into tblSMSLog (Code, MobileNo, SendingMessage, DOS, TOS, SendStatus, SenderId) Values (@p0, @p1, 'Hello', @p3, '10:00', 'Sent', @p2)",
                code, mobile, sender, General.ConvertUTCTimeToIndianTime().Date);
        }

        [Fact]
        public void GroupSmsReachesTheGatewayAndTheLogForCheckedMembersOnly()
        {
            // The credit balance is read before and after the send; two numbers sent cost two
            // credits.
            int before = int.Parse(SMSProcess.SMSCreditBalance());
            int sent = TestHost.Outbox().Length;
            string answer = new Correspondence_groupsms().SendSMSToGroup(new[] { "9848011111", "9848033333" }, new[] { "", "" }, new[] { "Meeting at 4", "Meeting at 4" }, "G");

            // An empty answer means the gateway refused none of the numbers.
            Assert.Equal("", answer);
            Assert.Equal(2, TestHost.Outbox().Length - sent);
            Assert.Contains("9848033333", TestHost.Outbox().Last());
            Assert.Equal(2L, Db.Scalar("Select Count(*) From tblSMSLog Where SenderId = 2 And SendStatus = 'Sent' And SendingMessage = 'Meeting at 4'"));
            Assert.Equal(before - 2, int.Parse(SMSProcess.SMSCreditBalance()));
        }

        [Fact]
        public void NumbersTheGatewayRefusesAreNamedAndLoggedWithTheirStatus()
        {
            string answer = new SMSProcess().SendSMSByInternet(new[] { "12345", "", "9848011111" }, new[] { "21CS001", "21CS002", "21EC001" }, "Hi");

            // The refused number is named with its reason and the accepted one is not; the reason
            // becomes the SendStatus of that roll number's log row.
            Assert.Contains("12345: Invalid mobile number", answer);
            Assert.DoesNotContain("9848011111", answer);
            Assert.Equal("Invalid mobile number", Db.Scalar("Select SendStatus From tblSMSLog Where Code = '21CS001'"));
            // Three numbers leave two log rows.
            Assert.Equal(2L, Db.Scalar("Select Count(*) From tblSMSLog"));
        }

        [Fact]
        public void ClearingTheLogOfStudentsKeepsTheStaffs()
        {
            Log("21CS001", "9848044444", 2);
            Log("E003", "9848000003", 2);
            Log("", "9848055555", 2);

            // Mode S removes the student entry and the one with an empty code, leaving E003; mode
            // E then removes that, and mode A finds nothing left.
            Assert.Equal("2 SMS log entries deleted", new Correspondence_clearsmslog().DeleteLog(Today, Today, "S"));
            Assert.Equal("E003", Db.Scalar("Select Code From tblSMSLog"));
            Assert.Equal("1 SMS log entries deleted", new Correspondence_clearsmslog().DeleteLog(Today, Today, "E"));
            Assert.Equal("No SMS log entries in the given dates", new Correspondence_clearsmslog().DeleteLog(Today, Today, "A"));
        }

        [Fact]
        public void SentCountsByDepartmentAndEmployeeLeadToTheMessages()
        {
            Log("21CS001", "9848044444", 2);
            Log("21CS002", "9848044445", 3);
            Log("E003", "9848000003", 1);
            var page = new Correspondence_rptsentcount();

            string byDept = page.ShowSMSCount("D", Today, Today);
            // Senders 2 and 3 belong to Computer Science and give it 2, while sender 1 adds the
            // third message to the bold total.
            Assert.Contains("showSMSDetails(1,'Computer Science')\"><u>2</u>", byDept);
            Assert.Contains("<b>3</b>", byDept);
            string byEmployee = page.ShowSMSCount("E", Today, Today);
            // By employee, sender 3 is Suresh Reddy with one message.
            Assert.Contains("showSMSDetails(3,'Suresh Reddy')\"><u>1</u>", byEmployee);

            // The details for department 1 list what its senders sent, not the E003 entry from
            // sender 1.
            string details = page.SentDetails("D", Today, Today, 1);
            Assert.Contains("21CS001", details);
            Assert.Contains("21CS002", details);
            Assert.DoesNotContain("E003", details);
            Assert.Equal("<span class='style24'>No data found</span>", page.ShowSMSCount("D", "01/01/2001", "02/01/2001"));
        }

        [Fact]
        public void LogReportsGroupStudentsAndStaff()
        {
            Log("21CS001", "9848044444", 2);
            Log("21EC001", "9848044446", 2);
            Log("E003", "9848000003", 1);
            var page = new Correspondence_rptsmslog();

            string all = page.ShowAllSMSLog(Today, Today);
            // Students come before staff, and recipients are shown by name: Kiran Naidu for
            // 21CS001 and Suresh Reddy for E003.
            Assert.True(all.IndexOf("STUDENTS") < all.IndexOf("Kiran Naidu") && all.IndexOf("Kiran Naidu") < all.IndexOf("STAFF") && all.IndexOf("STAFF") < all.IndexOf("Suresh Reddy"));
            // Staff rows show the date with dashes and the logged 10:00 as 10:00 AM.
            Assert.Contains("<td class='cellBorder'>" + Today.Replace('/', '-') + " 10:00 AM</td>", all.Substring(all.IndexOf("STAFF")));

            string byClass = page.ShowStudentsLogReport(Today, 1, 0, 0, new[] { 1, 2 }, new[] { 1, 2 }, new[] { "CSE", "ECE" }, new[] { "I-I", "I-II" }, Today);
            Assert.True(byClass.IndexOf("CSE") < byClass.IndexOf("21CS001") && byClass.IndexOf("ECE") < byClass.IndexOf("21EC001"));
            Assert.DoesNotContain("E003", byClass);

            Assert.Contains("For The Employee E003, Suresh Reddy(Lecturer)", page.ShowEmployeeLogReport(Today, "E003", Today));
            Assert.Contains("Suresh Reddy", page.ShowEmployeesLogReport(Today, 1, new[] { 1 }, new[] { "Computer Science" }, Today));
            Assert.Contains("For The Student 21CS001, Kiran Naidu", page.ShowStudentLogReport(Today, "21CS001", Today));
            Assert.Contains("9848044446", page.ShowStudentSMSLog(Today, "21EC001", Today));
            // 21CS002 has no entry in this test, so the report gives its empty message.
            Assert.Equal("<span class='style24'>No messages are found</span>", page.ShowStudentLogReport(Today, "21CS002", Today));
        }
    }
}
