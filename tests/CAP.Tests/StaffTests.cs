/*
 * Drives the staff correspondence pages against a shared test database by calling their methods
 * directly, with no web server. Each test first signs in through TestHost.SignIn, which sets
 * HttpContext.Current and the session keys the pages read. It then checks the returned HTML or
 * text, the rows written to the database, and the lines or files added to the SMS outbox and the
 * mail folder. Where a test changes seeded rows, it puts them back in a finally block or deletes
 * what it added, so the other tests still see the seeded data.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace CAP.Tests
{
    public class StaffTests
    {
        [Fact]
        public void StaffSmsGoesToTheCheckedEmployeesOfADepartment()
        {
            // The session must hold a department before the page is made, and user id 2 is the
            // SenderId that the log check at the end of this test expects.
            TestHost.SignIn(2, departmentId: 1);
            var page = new Correspondence_staffsms();
            // With "A" and "S" both employees' mobile numbers appear in title attributes. With "T"
            // and "E" the titles hold email addresses and one of the department's employees drops
            // out.
            string all = page.ShowEmployees(1, "A", "S");
            Assert.Contains("title='9848000003'", all);
            Assert.Contains("title='9848000004'", all);
            string teaching = page.ShowEmployees(1, "T", "E");
            Assert.Contains("title='suresh@test.example'", teaching);
            Assert.DoesNotContain("Mohan", teaching);

            // The outbox file keeps growing across tests and runs, so only the difference from
            // this count tells how many lines this send added.
            int sent = TestHost.Outbox().Length;
            // An empty string means success. The numbers and employee codes are parallel arrays
            // paired by index, and each pair gives one outbox line.
            Assert.Equal("", page.SendSMS(new[] { "9848000003", "9848000004" }, new[] { "E003", "E004" }, "Staff meeting", "E"));
            Assert.Equal(2, TestHost.Outbox().Length - sent);
            // Count(*) comes back boxed as a long, so the expected value must be 1L; a boxed int 1
            // would not equal it.
            Assert.Equal(1L, Db.Scalar("Select Count(*) From tblSMSLog Where Code = 'E004' And SenderId = 2"));
        }

        [Fact]
        public void EmployeeAndMemberNamesAreShownAsTyped()
        {
            TestHost.SignIn(2, departmentId: 1);
            // The seeded row is changed in place, and the finally block restores it even if the
            // assertion fails.
            Db.Run("Update tblEmployees Set EmployeeName = 'Mohan Das <Lab>' Where EmployeeId = 4");
            try
            {
                // The angle brackets must come back HTML-encoded inside the table cell.
                Assert.Contains("<td>Mohan Das &lt;Lab&gt;</td>", new Correspondence_staffsms().ShowEmployees(1, "A", "S"));
            }
            finally
            {
                Db.Run("Update tblEmployees Set EmployeeName = 'Mohan Das' Where EmployeeId = 4");
            }

            var groups = new Correspondence_groups();
            groups.SaveGroup(0, "drivers");
            // Unboxing straight to int needs this column to come back as Int32, unlike the
            // Count(*) above.
            int groupId = (int)Db.Scalar("Select GroupId From tblGroups Where GroupName = 'Drivers'");
            groups.SaveMember(0, groupId, "anil <bus 2>", "9876500001");
            Assert.Contains("<td align='left'>Anil &lt;Bus 2&gt;</td>", new Correspondence_groupsms().FillMembers(groupId, true));
            // Removes the group, so repeated runs don't pile up groups with the same name.
            groups.DeleteGroup(groupId);
        }

        [Fact]
        public void MailCarriesTheAttachmentsToEveryAddress()
        {
            // The attachment file names reappear as filename= parameters in the mail text checked
            // below.
            string folder = Path.Combine(Path.GetTempPath(), "cap-test-attachments");
            Directory.CreateDirectory(folder);
            string[] files = { Path.Combine(folder, "Att_2_a.txt"), Path.Combine(folder, "Att_2_b.txt") };
            File.WriteAllText(files[0], "first");
            File.WriteAllText(files[1], "second");
            // SendMailWithAttachment takes its recipients as a DataTable with an EmailId column,
            // one row per address.
            var mailIds = new System.Data.DataTable();
            mailIds.Columns.Add("EmailId");
            mailIds.Rows.Add("suresh@test.example");
            mailIds.Rows.Add("mohan@test.example");
            // Each sent mail lands as one file in this folder, so the count taken before the send
            // shows exactly one new file afterwards.
            int before = Directory.GetFiles("/tmp/cap-test-mail").Length;

            Assert.Equal("", new GSMCommunication.SMSProcess().SendMailWithAttachment(mailIds, "See the circulars", "Circular", files));
            // The newest file by write time is taken to be the mail just sent.
            string mail = File.ReadAllText(Directory.GetFiles("/tmp/cap-test-mail").OrderBy(File.GetLastWriteTime).Last());
            Assert.Equal(before + 1, Directory.GetFiles("/tmp/cap-test-mail").Length);
            // Both addresses appear in one comma-separated list, so a single message goes to every
            // recipient rather than one message per address.
            Assert.Contains("suresh@test.example, mohan@test.example", mail);
            Assert.Contains("filename=Att_2_a.txt", mail);
            Assert.Contains("filename=Att_2_b.txt", mail);

            // A missing attachment makes the call return a non-empty error string instead of
            // throwing.
            Assert.NotEqual("", new GSMCommunication.SMSProcess().SendMailWithAttachment(mailIds, "x", "y", new[] { Path.Combine(folder, "missing.txt") }));
        }

        [Fact]
        public void InboxMessageIsUnreadThenReadThenDeleted()
        {
            // Emptying the table lets the single MessageId lookup below find only the message this
            // test sends.
            Db.Run("Delete From tblEmployeeMessages");
            TestHost.SignIn(2, "E002", "Lakshmi Devi", 1);
            Assert.Contains("No employees", new EmployeeInbox().LoadEmployees(9));
            // The message goes to employees 3 and 4, so the sender's own inbox stays empty.
            Assert.Equal("Message sent to 2 employee(s)", new EmployeeInbox().SendMessages("Exam duty", "Tomorrow at 9", "3,4", "1"));
            // Tags are stripped so the bare notice text can be compared exactly.
            Assert.Equal("There are no messages in your mail box", StripTags(new EmployeeInbox().GetEmployeeMessages()));

            TestHost.SignIn(3, "E003", "Suresh Reddy", 1);
            var inbox = new EmployeeInbox();
            string messages = inbox.GetEmployeeMessages();
            Assert.Contains("<td>Lakshmi Devi</td>", messages);
            Assert.Contains("<td>Un-Read</td>", messages);
            int messageId = (int)Db.Scalar("Select MessageId From tblEmployeeMessages");
            // Opening the message flips its status from Un-Read to Read, as the next listing
            // shows.
            string opened = inbox.GetMessageDetails(messageId, false);
            Assert.Contains("Lakshmi Devi ( Computer Science )", opened);
            Assert.Contains("Tomorrow at 9", opened);
            Assert.Contains("<td>Read</td>", inbox.GetEmployeeMessages());
            Assert.Contains("Tomorrow at 9", inbox.GetMessageDetails(messageId, true));
            TestHost.SignIn(1, "E001", "Ravi Kumar", 2, "1");
            // User 1 is not a recipient, so the details come back empty.
            Assert.Equal("", new EmployeeInbox().GetMessageDetails(messageId, true));
            // With the session cleared the page answers with an expired-session notice, not an
            // empty string.
            System.Web.HttpContext.Current.Session.Clear();
            Assert.Contains("session has expired", new EmployeeInbox().GetMessageDetails(messageId, true));
            TestHost.SignIn(3, "E003", "Suresh Reddy", 1);

            // Ids are passed as a comma-terminated list, so one id still ends with a comma.
            Assert.Equal("1 message(s) deleted", inbox.deleteInbox(messageId + ","));
            Assert.Equal("There are no messages in your mail box", StripTags(inbox.GetEmployeeMessages()));
            TestHost.SignIn(4, "E004", "Mohan Das", 1);
            // Deleting removed only this recipient's copy, and the other recipient's message is
            // still unread.
            Assert.Contains("<td>Un-Read</td>", new EmployeeInbox().GetEmployeeMessages());
        }

        /// <summary>
        /// Removes every span from '&lt;' to the next '&gt;'. Entities such as &amp;lt; are left as
        /// they are.
        /// </summary>
        static string StripTags(string html)
        {
            return System.Text.RegularExpressions.Regex.Replace(html, "<[^>]+>", "");
        }

        [Fact]
        public void BirthdayReportListsStudentsAndStaffBornThatDay()
        {
            // "A" lists both students and employees born on the given day, and "S" lists students
            // only. The first call passes a full date and the second passes a day-month string.
            string both = new Correspondence_Greetings().getStudents("13/12/2026", "A");
            Assert.Contains("21CS001", both);
            Assert.Contains("E002", both);
            Assert.Contains("E004", both);
            Assert.DoesNotContain("21CS002", both);
            string students = new Correspondence_Greetings().getStudents("13-12", "S");
            Assert.Contains("Kiran Naidu", students);
            // The day-month form must still produce a student listing, not output that mentions
            // the tblGreetings table.
            Assert.DoesNotContain("tblGreetings", students);
        }

        [Fact]
        public void ComplaintsAndSuggestionsAreListedFoundByTheAdministratorAndDeleted()
        {
            // Both tables are emptied so the lists hold only this test's entries.
            Db.Run("Delete From tblComplaints; Delete From tblSuggestions");
            TestHost.SignIn(1, "21CS001", "Kiran Naidu");
            var page = new Admin_suggestions();
            Assert.Equal("Complaint submitted", page.SubmitComplaint("Library closes early"));
            Assert.Equal("Suggestion submitted", page.SubmitSuggestion("More buses"));
            // ShowCompalints returns two lists joined by '~', with complaints first and
            // suggestions second.
            string[] lists = page.ShowCompalints().Split('~');
            Assert.Contains("Library closes early", lists[0]);
            Assert.Contains("More buses", lists[1]);
            string today = General.ConvertUTCTimeToIndianTime().ToString("dd/MM/yyyy");
            Assert.Equal("", page.SearchComplaintsAndSuggestions(today, today, "C"));

            TestHost.SignIn(3, "E003", "Suresh Reddy", 1);
            new Admin_suggestions().SubmitComplaint("Projector broken");
            new Admin_suggestions().SubmitComplaint("Fans <room 5> not working");
            // The employee's list shows only the employee's own complaints, not the student's.
            Assert.DoesNotContain("Library", new Admin_suggestions().ShowCompalints());
            int fans = (int)Db.Scalar("Select SerialNo From tblComplaints Where StrDescription Like 'Fans%'");
            Assert.Equal("", new Admin_suggestions().DeleteComplaint(fans, "C"));

            TestHost.SignIn(1, "E001", "Ravi Kumar", 2, "1");
            string found = new Admin_suggestions().SearchComplaintsAndSuggestions(today, today, "C");
            // Each result row names the poster type, then the code and name.
            Assert.Contains("Student</td><td align='left'>21CS001, Kiran Naidu", found);
            Assert.Contains("Employee</td><td align='left'>E003, Suresh Reddy", found);
            Assert.Contains("<td align='left'>Fans &lt;room 5&gt; not working</td>", found);
            // The student's complaint is the only one with PostedBy 'S'.
            int serial = (int)Db.Scalar("Select SerialNo From tblComplaints Where PostedBy = 'S'");
            Assert.Equal("Deleted", new Admin_suggestions().DeleteComplaint(serial, "C"));
            Assert.DoesNotContain("Kiran", new Admin_suggestions().SearchComplaintsAndSuggestions(today, today, "C"));
            // Deleting with "C" removed only the complaint; the suggestion is still found with
            // "S".
            Assert.Contains("More buses", new Admin_suggestions().SearchComplaintsAndSuggestions(today, today, "S"));
        }
    }
}
