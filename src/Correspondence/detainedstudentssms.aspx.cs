/*
 * Lists the detained students of a course and batch as an HTML table and sends an SMS to the
 * numbers picked from it. Page_Load registers the class for Ajax calls and fills the batch list on
 * the first load. The browser then calls ShowStudentsList, which builds markup from
 * CAPAdminDAL.GetDetainedStudents, and SendSMS, which hands the chosen numbers and message to
 * SMSProcess.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using SMS = GSMCommunication;
using GSMCommunication;
using NsCAPDAL;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Correspondence_detainedstudentssms : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected DropDownList ddlbatch;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration runs on every request, postbacks included, so the Ajax methods stay
        // callable.
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_detainedstudentssms));
        if (!IsPostBack)
        {
            ddlbatch.Items.Add(new ListItem("-All-", "0"));
            // Starts at the year before the current one, taken from
            // General.ConvertUTCTimeToIndianTime, and counts down. If the current year is Y, the
            // list holds "-All-" (value "0") and then Y-1 down to Y-10, ten years in all.
            int min = General.ConvertUTCTimeToIndianTime().Year - 1;
            for (int i = 0; i < 10; i++)
            {
                ddlbatch.Items.Add(new ListItem(min.ToString(), min.ToString()));
                min--;
            }
        }
    }
    /// <summary>
    /// Returns the table as an HTML string. A null result gives an error message, and zero rows
    /// give "No data found".
    /// </summary>
    [Ajax.AjaxMethod]
    public string ShowStudentsList(int courseid, int batch)
    {
        StringBuilder sbTable = new StringBuilder();
        CAPAdminDAL CAL = new CAPAdminDAL();
        DataTable dt = CAL.GetDetainedStudents(courseid, batch);
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                sbTable.Append("<table width='75%' class='popupTable' cellpadding='2' cellspacing='0' id='tblstudents'>");
                sbTable.Append("<tr class='gvHeaderStyle'>");
                sbTable.Append("<td>Sl.No</td>");
                // The header checkbox and each row checkbox pass 'tblstudents' and column 1, so
                // the table id and checkbox column must stay in step with these calls.
                sbTable.Append("<td>All<br/><input type='checkbox' onclick=\"OnClickHeaderCheckBox('tblstudents',1,this)\"/></td>");
                sbTable.Append("<td align='left'>Roll.No</td>");
                sbTable.Append("<td align='left'>Student Name</td>");
                sbTable.Append("<td align='left'>Mobile.No</td>");
                sbTable.Append("</tr>");
                int count = 1;
                string mob = "";
                foreach (DataRow dr in dt.Rows)
                {
                    mob = dr["mobileno"].ToString().Trim();
                    sbTable.Append("<tr>");
                    sbTable.Append("<td>" + count + "</td>");
                    // The checkbox value carries the mobile number and its title carries the roll
                    // number. An empty number disables the box, so that student cannot be
                    // selected.
                    sbTable.Append("<td><input type='checkbox' value='" + Encode(mob) + "' " +
                        (mob == string.Empty ? "disabled='disabled'" : string.Empty) +
                        " title='" + Encode(dr["rollno"].ToString()) + "'" +
                        " onclick=\"OnClickRowCheckBox('tblstudents',1)\"/></td>");
                    sbTable.Append("<td align='left'>" + Encode(dr["rollno"].ToString()) + "</td>");
                    sbTable.Append("<td align='left'>" + Encode(dr["studentname"].ToString()) + "</td>");
                    sbTable.Append("<td align='left'>" + Encode(mob) + "</td>");
                    sbTable.Append("</tr>");
                    count++;
                }
                sbTable.Append("<tr>");
                sbTable.Append("<td colspan='2' align='right'>Message</td>");
                sbTable.Append("<td align='left' colspan='3'><textarea id='txtmessage' style='width:95%' onkeyup=\"_checkTextAreaLength(this,null,'spncount')\"></textarea></td>");
                sbTable.Append("</tr>");
                sbTable.Append("<tr><td colspan='2'></td><td align='left'><span id='spncount'></span></td></tr>");
                sbTable.Append("<tr><td colspan='2'><input type='button' value='Send SMS' class='buttonStyle' onclick='onSendSMSClick()'/></td><td align='left'></td></tr>");
                sbTable.Append("</table>");
            }
            else
            {
                sbTable.Append("<span class='style24'>No data found</span>");
            }
        }
        else
        {
            sbTable.Append("<span class='style24'>Error when getting data !</span>");
        }
        return sbTable.ToString();
    }
    private static string Encode(string value)
    {
        // HtmlEncode is followed by replacing apostrophes because values are written inside
        // single-quoted attributes.
        return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
    }
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string SendSMS(string[] arrrollno, string[] arrmobileno, string message)
    {
        SMSProcess smstr = new SMSProcess();
        // Mobile numbers go first and roll numbers second, which is the reverse of this method's
        // own parameter order.
        return smstr.SendSMSByInternet(arrmobileno, arrrollno, message);
    }
}
