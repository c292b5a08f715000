/*
 * Serves a page for sending an SMS or e-mail to staff, with the mode taken from the ttype query
 * value and kept in a hidden field. On first load it fills a department drop-down topped by an
 * -All- entry. The browser then calls ShowEmployees for a checkbox table of employees showing each
 * one's mobile number or e-mail, and passes the chosen addresses to SendSMS or SendEmail.
 * Attachments arrive earlier through the file uploader: managePost1 saves each file in tempPhotos
 * under a name prefixed with Att_ and the session user id. SendEmail finds files by that prefix,
 * mails them, and deletes them after a successful send, so both steps need Session["UserId"] set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using Ajax;
using NsCAPDAL;
using Subgurim.Controles;
using GSMCommunication;

public partial class Correspondence_staffsms : System.Web.UI.Page
{
    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_staffsms));
        // The uploader posts files through a page request, so the file is saved here before the
        // first-load setup runs.
        if (FileUploaderAJAX1.IsPosting)
            managePost1();

        if (!IsPostBack)
        {
            // Fill Departments
            CAPAdminDAL _dal = new CAPAdminDAL();
            DataTable dt = _dal.GetDepartments(0);

            // The row with id 0 inserted at the top gives the -All- choice, and 0 is the deptId
            // passed on when it is selected.
            DataRow dr = dt.NewRow();
            dr["DepartmentId"] = 0;
            dr["DepartmentName"] = "-All-";
            dt.Rows.InsertAt(dr, 0);
            ddlDept.DataTextField = "DepartmentName";
            ddlDept.DataValueField = "DepartmentId";
            ddlDept.DataSource = dt;
            ddlDept.DataBind();
            ddlDept.Attributes.Add("onchange", "_fillEmployees()");

            // A missing or empty ttype defaults to S. Any value other than S, including E, gives
            // the e-mail heading.
            if (Request.QueryString["ttype"] != null && Request.QueryString["ttype"] != "")
                hdnTransType.Value = Request.QueryString["ttype"];
            else
                hdnTransType.Value = "S";

            if (hdnTransType.Value == "S")
                spnHead.InnerText = "SMS To Staff";
            else
                spnHead.InnerText = "E-mail To Staff";

            // The onload handler is attached to the master page's body element found by id. If the
            // master has no such element, nothing is attached.
            HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (MasterBody != null)
            {
                MasterBody.Attributes.Add("onload", "_onBodyLoad()");
            }
        }
    }

    #endregion Page Events
    #region Ajax
    #region ShowEmployees

    /// <summary>
    /// employeeType A loads every type through GetEmployeesList. Any other value goes through
    /// Char.Parse, which throws unless the string is exactly one character.
    /// </summary>
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string ShowEmployees(int deptId, string employeeType, string transType)
    {
        StringBuilder sb = new StringBuilder();
        CAPEmpDAL _dal = new CAPEmpDAL();

        DataTable dt = null;
        if (employeeType == "A")
            dt = _dal.GetEmployeesList(deptId).Tables[0];
        else
            dt = _dal.GetEmployeeList(deptId, Char.Parse(employeeType));

        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                sb.Append("<div style='overflow-y:scroll; height: 200px'>");
                sb.Append("<table width='95%' id='tblEmployees' class='popupTable' cellspacing='0' cellpadding='2'>");
                sb.Append("<tr align='left' class='gvHeaderStyle'>");
                sb.Append("<td align='left'>Sl.No</td>");
                sb.Append("<td ><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblEmployees',1,this)\" /></td>");
                sb.Append("<td align='left'>Emp.Code</td>");
                sb.Append("<td align='left'>Emp.Name</td>");
                sb.Append("<td>");
                if (transType == "S")
                    sb.Append("Mobile.No");
                else
                    sb.Append("Email");
                sb.Append("</td>");
                sb.Append("</tr>");

                int count = 1;
                String addData;

                foreach (DataRow row in dt.Rows)
                {
                    // addData is reset for each row, so an employee with no number or address gets
                    // an empty cell rather than the previous row's value.
                    addData = "";
                    if (transType == "S")
                    {
                        if (row["CellPhone"] != DBNull.Value)
                            addData = row["CellPhone"].ToString().Trim();
                    }
                    else if (transType == "E")
                    {
                        if (row["EmailId"] != DBNull.Value)
                            addData = row["EmailId"].ToString().Trim();
                    }

                    sb.Append("<tr align='left'><td>" + count + "</td>");
                    // The checkbox title carries the HTML-encoded address, so each selection and
                    // its recipient sit together in the markup. Rows start checked, matching the
                    // checked header box.
                    sb.Append("<td><input type='checkbox' checked='checked' onclick=\"OnClickRowCheckBox('tblEmployees',1)\" title='" + HttpUtility.HtmlEncode(addData) + "'/></td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["EmployeeCode"].ToString()) + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["EmployeeName"].ToString()) + "</td>");
                    sb.Append("<td>");
                    sb.Append(HttpUtility.HtmlEncode(addData));
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    count += 1;
                }
                sb.Append("</table>");
                sb.Append("</div>");
            }
            else
                sb.Append("<span class='style24'>No employees !</span>");
        }
        else
            sb.Append("<span class='style24'>Sorry, database error !</span>");

        return sb.ToString();
    }
    #endregion ShowEmployees
    #region Send SMS
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string SendSMS(string[] arrMobileNo, string[] arrCode, string message, string sendBy)
    {
        SMSProcess smsProcess = new SMSProcess();
        // Returns whatever status string SendSMSByInternet produces, with the numbers, codes and
        // message handed over unchanged.
        return smsProcess.SendSMSByInternet(arrMobileNo, arrCode, message);
    }
    #endregion Send SMS
    #region Send Email
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string SendEmail(string[] arrEmail, string[] arrCode, string message, string subject)
    {
        SMSProcess _SMS = new SMSProcess();
        // Addresses are copied into a one-column EmailId table because SendMailWithAttachment
        // takes its recipients as a DataTable.
        DataTable dtMailId = new DataTable();
        dtMailId.Columns.Add("EmailId", typeof(string));
        for (int i = 0; i < arrEmail.Length; i++)
        {
            DataRow dr = dtMailId.NewRow();
            dr["EmailId"] = arrEmail[i];
            dtMailId.Rows.Add(dr);
        }
        //send mail along with selctd attachments  
        string str = "Att_" + Session["UserId"].ToString() + "_*";
        // Stripping any //ajax segment from the mapped path lets the same tempPhotos folder be
        // found when the call's path includes an ajax segment.
        string _AttachFolderName = (Server.MapPath("..//tempPhotos//").Replace(@"//ajax", ""));

        string[] _Attachments  = System.IO.Directory.GetFiles(_AttachFolderName, str);
        string retStatus = _SMS.SendMailWithAttachment(dtMailId, message, subject, _Attachments);
        // An empty status means success. Only then are the attachment files deleted; after a
        // failure they stay in the folder.
        if (retStatus == "")
        {
            General.DeleteTempFiles(_Attachments);
            return "Mail sent successfully.";
          }
        else
            return retStatus;
    }

    private string[] _getAttachments(string _UserId)
    {
        string str = "Att_" + _UserId + "_*";
        string _AttachFolderName = Server.MapPath(@"~\tempPhotos\");
        string[] _Attachments = System.IO.Directory.GetFiles(_AttachFolderName, str);
        return _Attachments;
    }
    #endregion Send Email
    #region FileUploader
    void managePost1()
    {
        HttpPostedFileAJAX h = FileUploaderAJAX1.PostedFile;//recuperamos el nombre

        // Path.GetFileName drops any client-side folder from the posted name before the Att_ and
        // user id prefix is added.
        string _fn = "Att_" + System.Web.HttpContext.Current.Session["UserId"].ToString() + "_" + Path.GetFileName(h.FileName);

        FileUploaderAJAX1.SaveAs(this.Page.ResolveUrl(@"~/tempPhotos"), _fn);
        // This message is shown when the upload was received but not saved.
        FileUploaderAJAX1.PostedFile.responseMessage_Uploaded_NotSaved = "<span id='spnContainer' style=\"font-family: arial; font-size: 12px;\">Sorry, there was a problem uploading this file.</span>";
    }
    #endregion FileUploader
    #endregion Ajax
}
