/*
 * Serves a group SMS page: the first request fills a group dropdown, and two Ajax methods do the
 * rest. FillMembers returns ready-made HTML listing a group's members with checkboxes, a message
 * box and buttons. SendSMSToGroup passes parallel arrays straight to SMSProcess. Each entry point
 * creates its own CAPAdminDAL rather than reusing the field.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using Ajax;
using NsCAPDAL;
using GSMCommunication;

public partial class Correspondence_groupsms : System.Web.UI.Page
{
  private CAPAdminDAL objAdmin;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, so the client proxies for the AjaxMethod members are emitted on
        // every render.
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_groupsms));
        if (!IsPostBack)
        {
            objAdmin = new CAPAdminDAL();
            DataTable dtGroups = objAdmin.GetGroups();
            // Adds a prompt row with GroupId 0 at index 0, so the list starts on "-Select Group-"
            // rather than a real group.
            DataRow dr = dtGroups.NewRow();
            dr["GroupId"] = 0;
            dr["GroupName"] = "-Select Group-";
            dtGroups.Rows.InsertAt(dr, 0);
            ddlGroup.DataTextField = "GroupName";
            ddlGroup.DataValueField = "GroupId";
            ddlGroup.DataSource = dtGroups;
            ddlGroup.DataBind();
            ddlGroup.Attributes.Add("onchange", "_fillMembers(this)");
        }
    }

    #region [ajaxmethods]

    [AjaxMethod]
    public string FillMembers(int GroupId, bool AllowNew)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataTable dtMembers = objAdmin.GetMembers(GroupId);
        // A null table is reported as a database error, while an empty one shows the no-members
        // message.
        if (dtMembers != null)
        {
            if (dtMembers.Rows.Count > 0)
            {
                sb.Append("<table class='popupTable' cellspacing='0' width='75%' cellpadding='2' id='tblMembers'>");
                // Every member checkbox starts checked, as does the header box that toggles column
                // 0 of tblMembers.
                sb.Append("<tr class='gvHeaderStyle'><td style='width:10%'>All<br/><input type='checkbox' id='chkHead' checked='checked' onclick=\"OnClickHeaderCheckBox('tblMembers',0,this)\"/></td>");
                sb.Append("<td style='width:50%' align='left'>Member</td><td align='left'>Mobile.No</td></tr>");
                foreach (DataRow dr in dtMembers.Rows)
                {
                    sb.Append("<tr><td><input type='checkbox' checked='checked' onclick=\"OnClickRowCheckBox('tblMembers',0)\"></td>");
                    // Names and numbers are HTML-encoded so they render as literal text inside the
                    // markup.
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["GroupName"].ToString()) + "</td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["Mobile"].ToString()) + "</td></tr>");
                }
                sb.Append("<tr><td align='left'>Message</td><td colspan='3'><textarea id='txtMessage' rows='2' style='width:75%' onkeyup=\"_checkTextAreaLength(this,null,'spncount')\"></textarea></td></tr>");
                sb.Append("<tr><td></td><td colspan='3' align='left'><span id='spncount'></span></td></tr>");
                // When AllowNew is false the Send button is rendered disabled.
                sb.Append("<tr><td colspan='3'><input type='button' value='Send SMS' class='buttonStyle' onclick='_sendSMS()' " + (AllowNew ? "" : "disabled='disabled'") + " />");
                sb.Append("&nbsp;<input type='button' value='Cancel' class='buttonStyle' onclick='_onCancelClick()'/>");
                sb.Append("</table>");
            }
            else
                sb.Append("<span class='style24'>No members in this group !</span>");
        }
        else
            sb.Append("<span class='style24'>Sorry, database error !</span>");

        return sb.ToString();
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string SendSMSToGroup(string[] arrMobileNo,string[] arrCode,string[] arrMessage,string sendBy)
    {
        SMSProcess objSMS = new SMSProcess();
        // The string SendSMSByInternet returns goes back to the client unchanged.
        return objSMS.SendSMSByInternet(arrMobileNo, arrCode, arrMessage);
    }

    #endregion
}
