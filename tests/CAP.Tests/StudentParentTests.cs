/*
 * Drives the student and parent correspondence pages, such as SMS lists, letters, email, address
 * labels, detained-student and fee-due messages, by calling their methods directly under a staff
 * sign-in. The constructor signs in before each test, and each test checks the returned HTML, the
 * outbox lines and the mail folder files against the seeded students and parents. One test appends
 * bracketed suffixes to names, addresses and fee heads, and checks that every listing encodes them
 * before a finally block strips them again.
 */
using System.Linq;
using System.Web.UI.WebControls;
using Xunit;

namespace CAP.Tests
{
    public class StudentParentTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts from this sign-in as user
        /// 2 of department 1.
        /// </summary>
        public StudentParentTests()
        {
            TestHost.SignIn(2, departmentId: 1);
        }

        [Fact]
        public void ParentSmsByRollNumberOrByClassFilters()
        {
            var page = new Correspondence_parentsms();
            // An unknown roll number returns a message naming it, not an empty table.
            Assert.Equal("No student has the roll number 21XX999", page.ShowStudentDetails("21XX999", "P"));
            // With "S" the student's number is wired into the page's _sendSMS call.
            Assert.Contains("_sendSMS('9849200002')", page.ShowStudentDetails("21CS002", "S"));

            // With "H" and "P" the list holds the two roll numbers asserted present and leaves out
            // the other two.
            string hostellers = page.ShowStudentsList(1, 0, 0, 0, "P", "- All -", "H", 1, "", 0, 0);
            Assert.Contains("21CS001", hostellers);
            Assert.Contains("21EC001", hostellers);
            Assert.DoesNotContain("21CS002", hostellers);
            Assert.DoesNotContain("20CS007", hostellers);
            // Narrowing to category "BC" and room "102" leaves only the number checked below.
            string room = page.ShowStudentsList(1, 0, 0, 0, "S", "BC", "A", 1, "102", 0, 0);
            Assert.Contains("<td>9849200003</td>", room);
            Assert.DoesNotContain("21CS001", room);
            Assert.Contains("value='102'", page.ShowHostelRooms(1));

            int sent = TestHost.Outbox().Length;
            // An empty string means success, with one outbox line per number.
            Assert.Equal("", page.SendSMS(new[] { "9849100001", "9849100002" }, new[] { "21CS001", "21CS002" }, "Holiday", "P"));
            Assert.Equal(2, TestHost.Outbox().Length - sent);
        }

        [Fact]
        public void LettersPrintSaveAndListWithTheParentsResponse()
        {
            // Emptying the table makes the single SerialNo lookup find the letter saved here.
            Db.Run("Delete From tblParentLetters");
            var page = new Correspondence_parentscorrespondence();
            // With id 0 and "L" the call returns printable letters, one per id in "1,2,".
            string letters = page.SaveCorrespondence(0, "L", "Attendance", "Low attendance", "1,2,", "R-1", "Test College", "Test Road");
            // Splitting on the greeting gives one more piece than it has matches: two letters give
            // three pieces, and 3 - 1 = 2.
            Assert.Equal(2, letters.Split(new[] { "Deare Parent" }, System.StringSplitOptions.None).Length - 1);
            Assert.Contains("Low attendance", letters);

            int serial = (int)Db.Scalar("Select SerialNo From tblParentLetters");
            Assert.Equal("Response updated", page.UpdateParentResponse(serial, 1, "Met the HOD", "Will improve"));
            string student = page.FillStudent("21CS001");
            Assert.Contains("Attendance", student);
            // The saved response comes back as the contents of a textarea.
            Assert.Contains("Met the HOD</textarea>", student);
            // An unknown roll number gives text that starts with "Error :".
            Assert.Contains("Error :No student has the roll number 21XX", page.FillStudent("21XX"));
            Assert.Contains("21EC001", page.FillStudents(1, 2, 0, 0));
        }

        [Fact]
        public void ParentEmailGoesToTheParentsOfTheChosenStudents()
        {
            int before = System.IO.Directory.GetFiles("/tmp/cap-test-mail").Length;
            // The body as the page's script sends it: HTML-encoded, its line breaks as <br/>.
            new Correspondence_parentscorrespondence().SaveCorrespondence(0, "E", "Fee circular", "Pay by 20th &amp; fine<br/>Office", "1,3,", "", "Test College", "Test Road");
            // The newest mail file holds the parents of students 1 and 3 together in one
            // recipients line.
            string mail = System.IO.File.ReadAllText(System.IO.Directory.GetFiles("/tmp/cap-test-mail").OrderBy(System.IO.File.GetLastWriteTime).Last());
            Assert.Equal(before + 1, System.IO.Directory.GetFiles("/tmp/cap-test-mail").Length);
            Assert.Contains("ramesh@test.example, srinivas@test.example", mail);
            // The page decodes &amp; to & and turns <br/> into CRLF, so the mail text is plain.
            Assert.Contains("Pay by 20th & fine\r\nOffice", mail);
        }

        [Fact]
        public void AddressLabelsAreThoseOfTheCheckedStudents()
        {
            var page = new Correspondence_parentaddresses();
            // With true each address shows the relation line under the student's name.
            Assert.Contains("D/o Vijay Sharma", page.ShowAddresses(1, 0, 0, true));
            // Only the checked roll number is labelled. With "P" the label has four lines
            // separated by <br/>.
            string labels = page.PrintAddresses(1, 0, 0, new[] { "21CS002" }, "P");
            Assert.Contains("Priya Sharma(21CS002)<br/>D/o Vijay Sharma<br/>Plot 9, MG Road<br/>Secunderabad", labels);
            Assert.DoesNotContain("Kiran", labels);
            Assert.Contains("<br/>MG Road</td>", page.PrintAddresses(1, 0, 0, new[] { "21CS002" }, "C"));
        }

        [Fact]
        public void StudentsMailListFollowsTheCategory()
        {
            var page = new Correspondence_MailToStudents();
            string bc = page.getStudentEmails(1, 0, 0, "BC");
            Assert.Contains("priya@test.example", bc);
            // A student with no email is still listed, with an empty cell.
            Assert.Contains("21EC001</td><td>Arjun Varma</td><td></td>", bc);
            Assert.DoesNotContain("kiran", bc);
            // getCasts builds options whose values are the category ids.
            Assert.Contains("<option value='2'>BC</option>", page.getCasts());
        }

        [Fact]
        public void DetainedStudentsOfABatchGetTheSms()
        {
            var page = new Correspondence_detainedstudentssms();
            // Batch 2020 has a detained student, while 2021 gives the "No data found" notice.
            Assert.Contains("value='9849200004'", page.ShowStudentsList(1, 2020));
            Assert.Contains("No data found", page.ShowStudentsList(1, 2021));
            int sent = TestHost.Outbox().Length;
            // This SendSMS takes roll numbers first and numbers second, the reverse of the other
            // pages.
            Assert.Equal("", page.SendSMS(new[] { "20CS007" }, new[] { "9849200004" }, "Meet the principal"));
            // The last outbox line carries the message text.
            Assert.Contains("Meet the principal", TestHost.Outbox().Last());
            Assert.Equal(1, TestHost.Outbox().Length - sent);
        }

        [Fact]
        public void NamesAddressesAndFeeHeadsAreShownAsTyped()
        {
            // The || concatenation appends a bracketed suffix to every row of all three tables,
            // and the finally block removes it with Replace.
            Db.Run("Update tblStudents Set StudentName = StudentName || ' <Jr>'; Update tblParents Set PermanentAddress = PermanentAddress || ' <Block A>';"
                + " Update tblRevenues Set RevenueName = RevenueName || ' <Sem>'");
            try
            {
                const string kiran = "Kiran Naidu &lt;Jr&gt;";
                Assert.Contains(kiran, new Correspondence_dayattendancesms().ShowDayAttendance(1, 1, 1, 1, "12/12/2026", "", "", ""));
                // The fee head is encoded too, and joined to its amount with a hyphen.
                Assert.Contains("<td>" + kiran + "</td><td>9849100001</td><td>Tuition Fee &lt;Sem&gt;-15000", new Correspondence_feesduesms().ShowFeesDues(1, 0, 0, false, "1"));
                Assert.Contains(kiran + "(21CS001)", new Correspondence_parentaddresses().ShowAddresses(1, 0, 0, true));
                Assert.Contains(kiran + "(21CS001)<br/>S/o Ramesh Naidu<br/>4-12, Gandhi Nagar<br/>Guntur &lt;Block A&gt;</td>",
                    new Correspondence_parentaddresses().PrintAddresses(1, 0, 0, new[] { "21CS001" }, "P"));
                Assert.Contains("<td class='cellBorder'>" + kiran + "</td>", new Correspondence_rptstudentslist().FillStudentsData(1, 0, 1, 0, new[] { "Name" }, new[] { "studentname" }));
                Assert.Contains("<td>" + kiran + "</td>", new Correspondence_MailToStudents().getStudentEmails(1, 1, 1, "- All -"));
                // This cell keeps a leading space before the name.
                Assert.Contains("<td> Ravi Teja &lt;Jr&gt;</td>", new Correspondence_aluminisms().ShowStudentsList(1, 0, 2019));

                // WithControls gives each null control field an instance, so the postback handler
                // has controls to read and write.
                var modemPage = TestHost.WithControls(new Correspondence_SMSToParents());
                modemPage.Find<System.Web.UI.HtmlControls.HtmlInputText>("txtRollNo").Value = "21CS001";
                // FillStudent reads the roll number from txtRollNo and writes the name to lblName,
                // where it is expected already encoded.
                modemPage.FillStudent();
                Assert.Equal(kiran, modemPage.Find<Label>("lblName").Text);
            }
            finally
            {
                Db.Run("Update tblStudents Set StudentName = Replace(StudentName, ' <Jr>', ''); Update tblParents Set PermanentAddress = Replace(PermanentAddress, ' <Block A>', '');"
                    + " Update tblRevenues Set RevenueName = Replace(RevenueName, ' <Sem>', '')");
            }
        }

        [Fact]
        public void FeeDuesListTheYearsDuesAndThePreviousOnes()
        {
            var page = new Correspondence_feesduesms();
            string dues = page.ShowFeesDues(1, 0, 0, false, "1,2");
            // With "1,2" a student with an earlier balance shows both heads in one cell, separated
            // by a comma.
            Assert.Contains("<td>Tuition Fee-15000, Previous Due-5000</td>", dues);
            Assert.Contains("<td>Bus Fee-3000</td>", dues);
            Assert.Contains("<td>9849110003</td><td>Bus Fee-700</td>", dues);
            // With the flag set to true, that student is no longer listed.
            Assert.DoesNotContain("Priya", page.ShowFeesDues(1, 0, 0, true, "1,2"));
            Assert.DoesNotContain("Arjun", page.ShowFeesDues(1, 0, 0, false, "1"));

            int sent = TestHost.Outbox().Length;
            // AjaxGeneral.SendSMS takes the message text as a third parallel array, one text per
            // number.
            Assert.Equal("", new AjaxGeneral().SendSMS(new[] { "9849100001" }, new[] { "21CS001" }, new[] { "Dues: Tuition Fee-15000" }));
            Assert.Equal(1, TestHost.Outbox().Length - sent);
        }
    }
}
