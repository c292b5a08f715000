/*
 * Sends a text message through a GSM modem to staff and shows an HTML report with one row per
 * number. The department dropdown picks the source. Choosing a department and clicking Go lists
 * its staff in gvStaff, and only the checked rows that have a mobile number are messaged.
 * "---All---" skips the grid and messages every employee the data layer returns. btnSend resets
 * the grid cursor fields, then SendSMSToStaff opens the modem, fills the shared StringBuilder
 * through SMSSending and writes the result into divFailedMobiles.
 */
#region System Namespace inclusion
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.Expressions;
using System.Web.Profile;
using System.Web.SessionState;
using GsmComm.PduConverter;
using GsmComm.GsmCommunication;
using NsCAPDAL;
using System.Text;
using System.Data.OleDb;
#endregion

public partial class Correspondence_SMSToStaff : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    CAPAdminDAL objAdmin;
    CAPEmpDAL objEmp;
    /// <summary>
    /// Holds the report rows for both successes and failures, and is recreated at each send.
    /// </summary>
    StringBuilder sbFailedData;
    /// <summary>
    /// Cursor into gvStaff and its row count, set by btnSend_Click before the department branch of
    /// SMSSending walks the grid.
    /// </summary>
    int currentRow, noOfRows;
    #region -- Events--

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            objAdmin = new CAPAdminDAL();
            objAdmin.FillDepartments(ddlDepartment);
            // The first item the data layer adds is replaced by "---All---" with value 0. Index 0
            // is what SMSSending and btnGo_Click treat as no department chosen.
            ddlDepartment.Items.RemoveAt(0);
            ddlDepartment.Items.Insert(0, new ListItem("---All---", "0"));
        }
    }

    #region - -Buttons events--

    protected void btnSend_Click(object sender, EventArgs e)
    {
        currentRow = 0;
        noOfRows = gvStaff.Rows.Count;
        SendSMSToStaff();
    }

    #endregion

    #region - -Methods--

    #region - -General--

    #region - -Send Staff SMS--
    public void SendSMSToStaff()
    {
        sbFailedData = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        // The three values are passed in order to the modem connection constructor.
        int[] Settings = objAdmin.GetModemData();
        GsmCommMain ComMain = new GsmCommMain(Settings[0], Settings[1], Settings[2]);
        sbFailedData.Append("<div id='tblReport'><table border='0'><tr class='reportHeading1'><td style='width:20%'>Mobile.No</td><td>Status</td></tr>");
        ComMain.Open();
        // The table is closed only after every row is sent, and the port is closed before the
        // report is shown, also when sending fails.
        try
        {
            SMSSending(ComMain, 0, General.CollegeShortName);
            // Runs only if SMSSending returns normally; if an exception escapes, the finally block
            // still runs but no report is written.
            sbFailedData.Append("</table></div><br/>" + General.AppendUtilityButtons(true, ""));
        }
        finally
        {
            if (ComMain != null && ComMain.IsOpen())
                ComMain.Close();
        }
        divFailedMobiles.InnerHtml = sbFailedData.ToString();
    }

    private void SMSSending(GsmCommMain ComMain, int RowId, string CollegeName)
    {
        if (!ComMain.IsOpen())
        {
            ComMain.Open();
        }
        if (ddlDepartment.SelectedIndex > 0)
        {
            while (currentRow < noOfRows)
            {
                GridViewRow gr = gvStaff.Rows[currentRow];
                string Mobile = Server.HtmlDecode(gr.Cells[3].Text).Trim();
                // Unchecked rows and blank mobile cells are skipped but still advance currentRow.
                if (((CheckBox)gr.Cells[0].FindControl("chkSelect")).Checked && Mobile != "")
                {
                    // For example, college ABC, text Hello and type Notice give "*ABC*Hello", then
                    // a new line and "( Notice )".
                    string UserText = "*" + CollegeName + "*" + txtMsg.Text + "\n( " + rblType.SelectedItem.Text + " )";

                    try
                    {
                        SmsSubmitPdu pdu = new SmsSubmitPdu(UserText, Mobile);
                        ComMain.SendMessage(pdu);
                        sbFailedData.Append("<tr class='reportData1'><td>" + HttpUtility.HtmlEncode(Mobile) + "</td><td>Success</td></tr>");
                    }
                    catch (Exception ex)
                    {
                        sbFailedData.Append("<tr class='reportData1'><td>" + HttpUtility.HtmlEncode(Mobile) + "</td><td>Fail(" + HttpUtility.HtmlEncode(ex.Message) + ")</td></tr>");
                        // A failed number does not stop the loop; the port is reopened if it was
                        // lost, and the next row is tried.
                        if (!ComMain.IsOpen())
                        {
                            ComMain.Open();
                        }
                    }
                }
                currentRow++;
            }
        }
        else
        {
            objEmp = new CAPEmpDAL();
            DataTable dt = objEmp.GetEmployeeList(0);
            for (; RowId < dt.Rows.Count; RowId++)
            {
                DataRow dr = dt.Rows[RowId];
                string Mobile = dr["CellPhone"].ToString();
                string UserText = "*" + CollegeName + "*" + txtMsg.Text + "\n( " + rblType.SelectedItem.Text + " )";
                try
                {
                    SmsSubmitPdu pdu = new SmsSubmitPdu(UserText, Mobile);
                    ComMain.SendMessage(pdu);
                    sbFailedData.Append("<tr class='reportData1'><td>" + HttpUtility.HtmlEncode(Mobile) + "</td><td>Success</td></tr>");

                }
                catch (Exception ex)
                {
                    sbFailedData.Append("<tr class='reportData1'><td>" + HttpUtility.HtmlEncode(Mobile) + "</td><td>Fail(" + HttpUtility.HtmlEncode(ex.Message) + ")</td></tr>");
                    // The rest of the list is handled by a nested call that starts at the next
                    // row, reloads the employee list and reopens the port if needed. The return
                    // stops this loop, so no row is sent twice. For example, with 5 employees and
                    // row 2 failing, the nested call sends rows 3 and 4. Each failure adds one
                    // level of nesting.
                    SMSSending(ComMain, RowId + 1, CollegeName);
                    return;
                }
            }
        }

    }

    #endregion
    #endregion



    #endregion

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        ddlDepartment.SelectedIndex = 0;
        // Returns the page to its starting layout: department All, Go button and grid hidden,
        // message area shown. The ResizeIFrame script then runs on the client.
        btnGo.Style.Add("display", "none");
        divStaff.Style.Add("display", "none");
        divMsg.Style.Add("display", "block");
        ScriptManager.RegisterStartupScript(btnCancel, btnCancel.GetType(), "Resize", "<script language='javascript'> ResizeIFrame(); </script> ", false);
    }
    protected void btnGo_Click(object sender, EventArgs e)
    {
        divStaff.Style.Add("display", "none");
        divMsg.Style.Add("display", "none");
        objEmp = new CAPEmpDAL();

        // With "---All---" selected nothing is loaded and both panels stay hidden. They are shown
        // only when the department has at least one employee row.
        if (ddlDepartment.SelectedIndex > 0)
        {
            DataSet ds = objEmp.GetEmployeesList(int.Parse(ddlDepartment.SelectedValue));
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    divMsg.Style.Add("display", "block");
                    divStaff.Style.Add("display", "block");
                    gvStaff.DataSource = dt;
                    gvStaff.DataBind();
                }
            }
        }
        // Registered after every Go click, whether or not rows were found.
        ScriptManager.RegisterStartupScript(btnGo, btnGo.GetType(), "Resize", "<script language='javascript'> ResizeIFrame(); </script> ", false);
    }
    #endregion
}
