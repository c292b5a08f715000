using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using Ajax;
using NsCAPDAL;
using GSMCommunication;

public partial class Correspondence_MailToStudents : System.Web.UI.Page
{
    private CAPAdminDAL objAdmin;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registered on every request. An upload in progress is saved before the first-load body
        // onload is set.
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_MailToStudents));
        if (FileUploaderAJAX1.IsPosting)
        {
            managePost1();
        }
        if (!IsPostBack)
        {
            HtmlGenericControl bodyControl = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (bodyControl != null)
                bodyControl.Attributes.Add("onload", "_onBodyLoad()");
        }
    }

    [Ajax.AjaxMethod]
    public string getCasts()
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataTable dtCasts = objAdmin.GetCastes();
        if (dtCasts != null && dtCasts.Rows.Count > 0)
        {
            // Built only when castes exist; otherwise an empty string is returned. The "- All -"
            // option has value 0.
            sb.Append("<select id='ddlCategory' ><option value='0' >- All -</option>");
            foreach (DataRow dr in dtCasts.Rows)
            {
                sb.Append("<option value='" + dr["CasteId"].ToString() + "'>" + dr["CasteName"].ToString() + "</option>");
            }
            sb.Append("</select>");
        }
        return sb.ToString();
    }
    [Ajax.AjaxMethod]
    public string getStudentEmails(int CourseId, int BranchId, int SemesterId, string Caste)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataTable dt = new DataTable();

        // Caste is compared with the text "- All -", not with the option's value 0. Any other text
        // filters on the Caste column.
        dt = objAdmin.GetStudentsByCourseBranch(CourseId, BranchId, SemesterId, 0, 'R');
        DataRow[] drs = null;
        if (dt != null && Caste != "- All -")
        {
            // Quotes are doubled so that a value such as a'b stays one string literal in the
            // Select filter.
            drs = dt.Select("Caste='" + Caste.Trim().Replace("'", "''") + "'");
        }
        else if (dt != null)
        {
            drs = dt.Select();
        }
        int iCount = 0;
        if (drs != null)
        {
            iCount = drs.Length;
        }
        if (iCount > 0)
        {
            sb.Append("<div style='height:400px;overflow-y:scroll'>");
            sb.Append("<table id='tblStudent' width='100%' cellpadding='2' cellspacing='0' class='popupTable' >");
            sb.Append("<tr align='left' class='gvHeaderStyle'><td style='display:none'></td><td><input type='checkbox' id='chkAll' checked='checked' onclick=\"OnClickHeaderCheckBox('tblStudent',1,this)\"/>All</td>");
            sb.Append("<td>Roll No</td><td>Name</td><td>Email Id</td></tr>");
            for (int i = 0; i < iCount; i++)
            {

                DataRow dr = drs[i];
                sb.Append("<tr align='left'>");
                sb.Append("<td style='display:none'>" + dr["StudentId"].ToString() + "</td>");
                // A student without an email gets a disabled, unchecked box, and the rest start
                // checked.
                if (dr["EmailId"].ToString() == "")
                {
                    sb.Append("<td><input type='checkbox' id='chk" + i.ToString() + "' disabled='disable' readonly='readonly' onclick=\"OnClickRowCheckBox('tblStudent',1)\"/></td>");
                }
                else
                {
                    sb.Append("<td><input type='checkbox' id='chk" + i.ToString() + "' checked='checked' onclick=\"OnClickRowCheckBox('tblStudent',1)\"/></td>");
                }
                sb.Append("<td>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dr["EmailId"].ToString()) + "</td></tr>");
            }
            sb.Append("</table>");
            sb.Append("</div>");
        }
        else
        {
            sb.Append("<span class='style24'>There are no students selected Course/Branch/Semester</span>");
        }

        return sb.ToString();
    }

    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string SendMail(string[]Emails, string Message, string subject)
    {
        string result="";
        DataTable dt = new DataTable();
        dt.Columns.Add("EmailId", typeof(string));
        CAPAdminDAL objAdmin = new CAPAdminDAL();
        DataRow dr;
        // Each address is trimmed into a one-column EmailId table, the form that
        // SendMailWithAttachment takes.
        for (int i = 0; i < Emails.Length; i++)
        {
            string text = Emails[i].Trim();
            dr = dt.NewRow();
            dr["EmailId"] = text;
            dt.Rows.Add(dr);
        }
        SMSProcess sms = new SMSProcess();
        string[] arr=_getAttachments(Session["UserId"].ToString());
        result = sms.SendMailWithAttachment(dt, Message, subject, arr);
        // An empty result counts as sent, and only then are the attachments deleted. Any other
        // result is returned as it is, and the files stay in place.
        if (result == string.Empty)
        {
            General.DeleteTempFiles(arr);
            result = "Mail has been sent successfully";
        }
        return result;
    }

    private string[] _getAttachments(string _UserId)
    {
        // Matches every file managePost1 saved for this user; for example, UserId 12 matches
        // Att_12_report.pdf.
        string FilePath = "Att_" + _UserId + "_*";
        string dirPath = Server.MapPath("..//tempPhotos//").Replace("//ajax", "");
        string[] fileNames = System.IO.Directory.GetFiles(dirPath, FilePath);
        return fileNames;
    }

    private void managePost1()
    {
        Subgurim.Controles.HttpPostedFileAJAX _file = this.FileUploaderAJAX1.PostedFile;
        // The Att_<UserId>_ prefix ties the file to its uploader so that _getAttachments can find
        // it. Two uploads of the same name by one user map to the same file name.
        string _fileName = "Att_" + System.Web.HttpContext.Current.Session["UserId"].ToString() + "_" + System.IO.Path.GetFileName(_file.FileName);
        FileUploaderAJAX1.SaveAs(this.Page.ResolveUrl("~/tempPhotos"), _fileName);
        // Sets the text the uploader control shows when the file was uploaded but not saved.
        FileUploaderAJAX1.PostedFile.responseMessage_Uploaded_NotSaved = "<span id='spnContainer' style=\"font-family: arial; font-size: 12px;\">Sorry, there was a problem uploading this file.</span>";
    }


}
