/*
 * Tests the staff and parent pages that send through the GSM modem. Each test counts the lines
 * TestHost.ModemOutbox gains during a send and reads the report the page writes into its controls.
 * Every test first signs in as user 2 of department 1.
 */
using System.Linq;
using System.Web.UI.WebControls;
using Xunit;

namespace CAP.Tests
{
    public class ModemTests
    {
        public ModemTests()
        {
            TestHost.SignIn(2, departmentId: 1);
        }

        // SMSToStaff with the first department choice (all staff) and the message typed.
        static Correspondence_SMSToStaff StaffPage(string message)
        {
            var page = TestHost.WithControls(new Correspondence_SMSToStaff());
            new NsCAPDAL.CAPAdminDAL().FillDepartments(page.Find<DropDownList>("ddlDepartment"));
            // The selected sender type is appended to each staff message, as the expected "(
            // Principal )" shows.
            page.Find<RadioButtonList>("rblType").Items.Add(new ListItem("Principal") { Selected = true });
            page.Find<TextBox>("txtMsg").Text = message;
            return page;
        }

        [Fact]
        public void SmsToAllStaffGoesThroughTheModemToEveryEmployee()
        {
            var page = StaffPage("Holiday tomorrow");
            int sent = TestHost.ModemOutbox().Length;

            page.SendSMSToStaff();

            string[] outbox = TestHost.ModemOutbox().Skip(sent).ToArray();
            Assert.Equal(4, outbox.Length);
            // A modem line is the number, a tab, then the text after a *TC* marker.
            Assert.Contains("9848000003\t*TC*Holiday tomorrow\\n( Principal )", outbox);
            Assert.Contains("<td>9848000004</td><td>Success</td>", page.Find<System.Web.UI.HtmlControls.HtmlGenericControl>("divFailedMobiles").InnerHtml);
        }

        [Fact]
        public void AnEmployeeWithoutANumberIsReportedAsFailedAndTheRestStillGo()
        {
            var page = StaffPage("Staff meeting");
            int sent = TestHost.ModemOutbox().Length;
            // The employee loses the number for this send only; finally puts it back even if the
            // send throws.
            Db.Run("Update tblEmployees Set CellPhone = Null Where EmployeeId = 4");
            try
            {
                page.SendSMSToStaff();
            }
            finally
            {
                Db.Run("Update tblEmployees Set CellPhone = '9848000004' Where EmployeeId = 4");
            }

            string[] outbox = TestHost.ModemOutbox().Skip(sent).ToArray();
            Assert.Equal(3, outbox.Length);
            // No line starts with a tab, so nothing went out for the empty number, while the
            // report still lists it as failed.
            Assert.DoesNotContain(outbox, line => line.StartsWith("\t"));
            string report = page.Find<System.Web.UI.HtmlControls.HtmlGenericControl>("divFailedMobiles").InnerHtml;
            Assert.Contains("<td></td><td>Fail(", report);
            Assert.Contains("<td>9848000003</td><td>Success</td>", report);
        }

        [Fact]
        public void SmsToParentGoesByRollNumberAndAnUnknownOneIsRefused()
        {
            var page = TestHost.WithControls(new Correspondence_SMSToParents());
            page.Find<RadioButtonList>("rblType").Items.Add(new ListItem("Student") { Selected = true });
            page.Find<System.Web.UI.HtmlControls.HtmlInputText>("txtRollNo").Value = "21CS999";
            page.FillStudent();
            // An unknown roll number is reported on the error label.
            Assert.Equal("No student has the roll number 21CS999", page.Find<Label>("lblError").Text);

            page.Find<System.Web.UI.HtmlControls.HtmlInputText>("txtRollNo").Value = "21CS002";
            page.FillStudent();
            // FillStudent shows the number the message will go to, which matches the modem line
            // below.
            Assert.Equal("9849100002", page.Find<Label>("lblMobile").Text);
            page.Find<TextBox>("txtMsg").Text = "PTM on Saturday";
            int sent = TestHost.ModemOutbox().Length;
            page.SendSMSToParents();
            // Unlike the staff page, the expected parent line carries no sender suffix after the
            // message.
            Assert.Equal(new[] { "9849100002\t*TC*PTM on Saturday" }, TestHost.ModemOutbox().Skip(sent));
        }
    }
}
