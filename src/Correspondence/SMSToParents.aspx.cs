/*
 * Sends one text message through a GSM modem, either to a single student's number looked up by
 * roll number or to the checked rows of a class list, and then shows a status report for each
 * number. The radio list picks the mode: index 0 means a single student and any other index means
 * a batch. btnGo loads the data into labels or the grid, and btnSend reads those same controls
 * back on a later postback. The fields currentRow and noOfRows carry the loop position from
 * btnSend_Click into SMSSending. sbFailedData gathers the report HTML across SendSMSToParents and
 * SMSSending, so SMSSending works only after SendSMSToParents has created it.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using GsmComm.GsmCommunication;
using GsmComm.PduConverter;
using NsCAPDAL;

public class Correspondence_SMSToParents : System.Web.UI.Page
{
    /// <summary>
    /// Data-access object; each fill and send method creates a new one before using it.
    /// </summary>
    private CAPAdminDAL objAdmin;
    /// <summary>
    /// Report table HTML for one send; SendSMSToParents creates it and SMSSending appends to it, so
    /// it is null until a send begins.
    /// </summary>
    private StringBuilder sbFailedData;
    /// <summary>
    /// Index of the next grid row SMSSending will process; btnSend_Click sets it back to 0 before
    /// each send.
    /// </summary>
    private int currentRow;
    /// <summary>
    /// Grid row count taken when Send is clicked; SMSSending loops while currentRow is below it.
    /// </summary>
    private int noOfRows;
    protected RadioButtonList rblType;
    protected HtmlInputText txtRollNo;
    protected HtmlTableRow trStudent;
    protected UpdatePanel udpRoll;
    protected CourseBranchSemester CourseBranchSemester1;
    protected HtmlTableRow trBatch;
    protected UpdatePanel udpBatch;
    protected Button btnGo;
    protected HtmlTableRow trGo;
    protected Label lblError;
    protected UpdatePanel udpGo;
    protected GridView gvStudents;
    protected HtmlGenericControl divStudent;
    protected Label lblName;
    protected Label lblBranch;
    protected Label lblSemester;
    protected Label lblSection;
    protected Label lblMobile;
    protected HtmlGenericControl divStudentDet;
    protected TextBox txtMsg;
    protected Button btnSend;
    protected Button btnCancel;
    protected HtmlGenericControl divMsg;
    protected HtmlGenericControl divFailedMobiles;
    protected UpdatePanel udpStudentDet;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Hooks the client _onBodyLoad script onto the master page body; the step is skipped if
        // the master page has no MasterBody control.
        HtmlGenericControl BodyTag = (HtmlGenericControl)Master.FindControl("MasterBody");
        if (BodyTag != null)
        {
            BodyTag.Attributes.Add("onload", "_onBodyLoad()");
        }
    }

    public void FillStudent()
    {
        try
        {
            objAdmin = new CAPAdminDAL();
            string errorMessage = "";
            // errorMessage is filled by reference: an empty value means the lookup succeeded, and
            // any other value is shown in lblError.
            DataSet dsStudent = objAdmin.GetParentsCorrespondenceDetails(txtRollNo.Value, ref errorMessage);
            lblError.Text = "";
            if (errorMessage == "")
            {
                // With no error but no rows, nothing is shown and the labels keep whatever they
                // held before.
                if (dsStudent != null && dsStudent.Tables.Count > 0 && dsStudent.Tables[0].Rows.Count > 0)
                {
                    divMsg.Style.Add("display", "block");
                    // Only the first row is used; lblMobile, set below, is the number
                    // SendSMSToParents later sends to in single mode.
                    DataRow dr = dsStudent.Tables[0].Rows[0];
                    lblName.Text = HttpUtility.HtmlEncode(dr["StudentName"].ToString());
                    lblBranch.Text = HttpUtility.HtmlEncode(dr["BranchName"].ToString());
                    lblSemester.Text = HttpUtility.HtmlEncode(dr["SemesterName"].ToString());
                    lblSection.Text = dr["SectionId"].ToString();
                    lblMobile.Text = HttpUtility.HtmlEncode(dr["MobileNumber"].ToString());
                }
            }
            else
            {
                divStudentDet.Style.Add("display", "none");
                lblError.Text = errorMessage;
                lblError.ForeColor = System.Drawing.Color.Maroon;
            }
        }
        catch (Exception objException)
        {
            // The exception text is JavaScript-string encoded before it goes into the inline
            // Raiserror call, so quotes in the message cannot end the string literal.
            ScriptManager.RegisterStartupScript(this, udpGo.GetType(), "Error", "<script language='javascript'>  Raiserror('" + HttpUtility.JavaScriptStringEncode(objException.Message) + "'); </script> ", false);
        }
    }

    public void FillBatchOfStudents()
    {
        try
        {
            objAdmin = new CAPAdminDAL();
            DataTable objTable = new DataTable();
            // Students come from the course, branch, semester and section chosen in
            // CourseBranchSemester1. SMSSending depends on the grid layout this produces: the
            // chkSelect checkbox in cell 0 and the mobile number in cell 3.
            objTable = objAdmin.GetStudentsByCourseBranch(CourseBranchSemester1.CourseId, CourseBranchSemester1.BranchId, CourseBranchSemester1.SemesterId, CourseBranchSemester1.SectionId, 'R');
            gvStudents.DataSource = objTable;
            gvStudents.DataBind();
            lblError.Text = "";
            // The count is read after DataBind, so it reflects the bound rows; zero leaves the
            // message panel hidden and shows a blue notice.
            if (gvStudents.Rows.Count > 0)
            {
                divMsg.Style.Add("display", "block");
            }
            else
            {
                lblError.ForeColor = System.Drawing.Color.Blue;
                lblError.Text = "There are no students selected Course/Branch/Semester";
            }
        }
        catch (Exception objException)
        {
            ScriptManager.RegisterStartupScript(this, udpGo.GetType(), "Error", "<script language='javascript'>  Raiserror('" + HttpUtility.JavaScriptStringEncode(objException.Message) + "'); </script> ", false);
        }
    }

    /// <summary>
    /// First resets every section to the single-student layout with client-side checking on Go,
    /// then switches to the batch layout and removes that check when any index above 0 is selected.
    /// </summary>
    protected void rblType_SelectedIndexChanged(object sender, EventArgs e)
    {
        trGo.Style.Add("display", "block");
        divMsg.Style.Add("display", "none");
        trStudent.Style.Add("display", "block");
        trBatch.Style.Add("display", "none");
        divStudent.Style.Add("display", "none");
        btnGo.Attributes.Add("onclick", "return _onGoClick();");
        txtRollNo.Value = "";
        lblError.Text = "";
        if (rblType.SelectedIndex > 0)
        {
            btnGo.Attributes.Remove("onclick");
            trStudent.Style.Add("display", "none");
            trBatch.Style.Add("display", "block");
            divStudentDet.Style.Add("display", "none");
        }
        // Runs the client ResizeIFrame script after the layout change.
        ScriptManager.RegisterStartupScript(this, udpGo.GetType(), "Resize", "<script language='javascript'> ResizeIFrame(); </script> ", false);
    }

    protected void btnGo_Click(object sender, EventArgs e)
    {
        divMsg.Style.Add("display", "none");
        // Index 0 is single mode; any other index is treated as batch mode.
        if (rblType.SelectedIndex == 0)
        {
            divStudent.Style.Add("display", "none");
            divStudentDet.Style.Add("display", "block");
            FillStudent();
        }
        else
        {
            divStudentDet.Style.Add("display", "none");
            divStudent.Style.Add("display", "block");
            FillBatchOfStudents();
        }
        ScriptManager.RegisterStartupScript(btnGo, btnGo.GetType(), "Resize1", "<script language='javascript'> ResizeIFrame(); </script> ", false);
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        // Starts the loop at the first grid row; the row count comes from the grid as rebuilt on
        // this postback.
        currentRow = 0;
        noOfRows = gvStudents.Rows.Count;
        SendSMSToParents();
    }

    public void SendSMSToParents()
    {
        sbFailedData = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        // The first three elements of the modem data are passed to GsmCommMain, so the array must
        // hold at least three values; this call is outside any try block.
        int[] modemData = objAdmin.GetModemData();
        GsmCommMain comMain = new GsmCommMain(modemData[0], modemData[1], modemData[2]);
        // The report table starts hidden with display:none; the PrintReport client script is
        // registered to run after the send.
        sbFailedData.Append("<div id='tblReport' style='background-color:white;display:none' ><table border='1px'><tr class='reportHeading1'><td style='width:20%'>Mobile.No</td><td>Status</td></tr>");
        // The connection is opened here only when it is neither connected nor open.
        if (!comMain.IsConnected() && !comMain.IsOpen())
        {
            comMain.Open();
        }
        // Any other case, including single mode with a blank number label, goes to the grid loop.
        if (rblType.SelectedIndex == 0 && lblMobile.Text.Trim() != "")
        {
            // Single-mode text is the college short name between asterisks followed directly by
            // the message, for example "*ABC*Hello".
            string message = "*" + General.CollegeShortName + "*" + txtMsg.Text;
            try
            {
                // Each send is wrapped in its own try, so a failure is written as a Fail row with
                // the encoded exception text instead of stopping the report.
                SmsSubmitPdu pdu = new SmsSubmitPdu(message, lblMobile.Text);
                comMain.SendMessage(pdu);
                sbFailedData.Append("<tr class='reportData1'><td>" + lblMobile.Text + "</td><td>Success</td></tr>");
            }
            catch (Exception objException)
            {
                sbFailedData.Append("<tr class='reportData1'><td>" + lblMobile.Text + "</td><td>Fail(" + HttpUtility.HtmlEncode(objException.Message) + ")</td></tr>");
            }
        }
        else
        {
            // Batch path: sends to the checked grid rows, starting from currentRow.
            SMSSending(comMain, 0, General.CollegeName);
        }
        // Closes the report markup and appends the utility buttons produced by
        // General.AppendUtilityButtons.
        sbFailedData.Append("</table></div><br/>" + General.AppendUtilityButtons(true, ""));
        if (comMain != null && comMain.IsOpen())
        {
            comMain.Close();
        }
        // The whole report is placed in divFailedMobiles as inner HTML.
        divFailedMobiles.InnerHtml = sbFailedData.ToString();
        ScriptManager.RegisterStartupScript(this, btnSend.GetType(), "Resize1", "<script language='javascript'> PrintReport(); </script> ", false);
    }

    /// <summary>
    /// Walks the grid rows from currentRow up to noOfRows. It sends to each row whose chkSelect box
    /// is checked and whose cell 3 holds a non-blank number, keeping its progress in the currentRow
    /// field.
    /// </summary>
    private void SMSSending(GsmCommMain ComMain, int RowId, string CollegeName)
    {
        if (!ComMain.IsOpen())
        {
            ComMain.Open();
        }
        while (currentRow < noOfRows)
        {
            GridViewRow gvRow = gvStudents.Rows[currentRow];
            // Cell text is HTML-decoded and trimmed. An empty cell renders as "&nbsp;", which
            // decodes to a non-breaking space, and Trim removes that to leave "", so the row is
            // skipped.
            string mobileNo = HttpUtility.HtmlDecode(gvRow.Cells[3].Text).Trim();
            if (((CheckBox)gvRow.Cells[0].FindControl("chkSelect")).Checked && mobileNo != "")
            {
                // Batch text has a space after the closing asterisk, for example "*ABC* Hello".
                string message = "*" + General.CollegeShortName + "* " + txtMsg.Text;
                try
                {
                    SmsSubmitPdu pdu = new SmsSubmitPdu(message, mobileNo);
                    ComMain.SendMessage(pdu);
                    sbFailedData.Append("<tr class='reportData1'><td>" + HttpUtility.HtmlEncode(mobileNo) + "</td><td>Success</td></tr>");
                }
                catch (Exception objException)
                {
                    sbFailedData.Append("<tr class='reportData1'><td>" + HttpUtility.HtmlEncode(mobileNo) + "</td><td>Fail(" + HttpUtility.HtmlEncode(objException.Message) + ")</td></tr>");
                    // After a failure the connection is reopened if it has closed, so the
                    // remaining rows still get a send attempt.
                    if (!ComMain.IsOpen())
                    {
                        ComMain.Open();
                    }
                }
            }
            // The index advances for every row, whether or not the row was selected.
            currentRow++;
        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel hides the message panel and the details section of the current mode.
        divMsg.Style.Add("display", "none");
        if (rblType.SelectedIndex == 0)
        {
            divStudentDet.Style.Add("display", "none");
        }
        else
        {
            divStudent.Style.Add("display", "none");
        }
        ScriptManager.RegisterStartupScript(btnCancel, btnCancel.GetType(), "Resize", "<script language='javascript'> ResizeIFrame(); </script> ", false);
    }
}
