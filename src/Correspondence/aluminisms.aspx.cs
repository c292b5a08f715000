/*
 * Lets a user pick a course, branch and batch year, list the matching students, and send them one
 * text message. On first load it fills the course list and six batch years. Browser script then
 * calls three Ajax methods in turn: FillBranches returns branch options as HTML, ShowStudentsList
 * returns a student table with a message form, and SendSMS passes the numbers and text the client
 * collected to SMSProcess.SendSMSByInternet. The Ajax methods build their results from fresh
 * data-access objects and keep no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using NsCAPDAL;
using GSMCommunication;

public class Correspondence_aluminisms : System.Web.UI.Page
{
    protected DropDownList ddlBatch;
    protected DropDownList ddlCourse;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registering the page type lets client script call its AjaxMethod members; this runs on
        // every load, before the postback check.
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_aluminisms));
        if (!IsPostBack)
        {
            CAPAdminDAL objAdmin = new CAPAdminDAL();
            ddlCourse.DataTextField = "CourseName";
            ddlCourse.DataValueField = "CourseId";
            // The first table of the result supplies the course names and ids.
            ddlCourse.DataSource = objAdmin.GetCourses(false)[0];
            ddlCourse.DataBind();
            ddlCourse.Attributes.Add("onchange", "_fillBranches(this)");
            // Batch years start two years before the current year as given by
            // General.ConvertUTCTimeToIndianTime and count back six times, so a current year Y
            // gives Y-2 down to Y-7.
            int batchYear = General.ConvertUTCTimeToIndianTime().Year - 2;
            for (int i = 0; i < 6; i++)
            {
                ddlBatch.Items.Add(batchYear.ToString());
                batchYear--;
            }
            HtmlGenericControl BodyTag = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (BodyTag != null)
            {
                BodyTag.Attributes.Add("onload", "_onBodyLoad()");
            }
        }
    }

    /// <summary>
    /// Returns a select with id ddlBranch whose first option, value 0, stands for all branches;
    /// with no branches it returns an empty string.
    /// </summary>
    [Ajax.AjaxMethod]
    public string FillBranches(int CourseId)
    {
        StringBuilder strBuilder = new StringBuilder();
        CAPAdminDAL objAdmin = new CAPAdminDAL();
        DataTable objTable = objAdmin.GetBranches(CourseId).Tables[0];
        if (objTable != null && objTable.Rows.Count > 0)
        {
            strBuilder.Append("<select id='ddlBranch'><option value='0'>-All-</option>");
            foreach (DataRow dr in objTable.Rows)
            {
                // Branch names are HTML-encoded; branch ids are written as they are.
                strBuilder.Append("<option value='" + dr["BranchId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["BranchName"].ToString()) + "</option>");
            }
            strBuilder.Append("</select>");
        }
        return strBuilder.ToString();
    }

    /// <summary>
    /// Returns HTML for a scrollable student table with checkboxes, followed by a message box and
    /// buttons. It returns a short notice instead when there are no rows, and a database-error
    /// notice when the table is null.
    /// </summary>
    [Ajax.AjaxMethod]
    public string ShowStudentsList(int courseId, int branchId, int batch)
    {
        StringBuilder strBuilder = new StringBuilder();
        CAPAdminDAL objAdmin = new CAPAdminDAL();
        DataTable objTable = objAdmin.GetStudentsList(batch, branchId, courseId);
        if (objTable != null)
        {
            if (objTable.Rows.Count > 0)
            {
                strBuilder.Append("<div style='height:400px;overflow-y:scroll'><table id='tblStudents' width='98%' class='popupTable' cellspacing='0' cellpadding='2' >");
                strBuilder.Append("<tr class='gvHeaderStyle' align='left'><td align='center'>Sl.No</td><td align='left'><input type='checkbox' id='chekHead' checked='checked' onclick=\"OnClickHeaderCheckBox('tblStudents',1,this)\"/>All</td>");
                strBuilder.Append("<td>RollNo</td><td>Student Name</td><td>Mobile.No</td>");
                strBuilder.Append("</tr>");
                int slNo = 1;
                // isEvenRow flips on each row, so the second, fourth and later even rows get the
                // evenRow class and the first row gets none.
                bool isEvenRow = false;
                string rowClass, mobileNo, parentMobileNo;
                bool noMobile;
                foreach (DataRow dr in objTable.Rows)
                {
                    rowClass = string.Empty;
                    if (isEvenRow)
                    {
                        rowClass = "class='evenRow'";
                        isEvenRow = false;
                    }
                    else
                    {
                        isEvenRow = true;
                    }
                    mobileNo = dr["MobileNumber"].ToString().Trim();
                    parentMobileNo = dr["FatherMobileNumber"].ToString().Trim();
                    if (parentMobileNo == string.Empty)
                    {
                        parentMobileNo = dr["MotherMobileNumber"].ToString().Trim();
                    }
                    noMobile = false;
                    // A row with no student mobile number gets a disabled, unchecked checkbox, so
                    // the user cannot select it.
                    if (mobileNo == string.Empty)
                    {
                        noMobile = true;
                    }
                    strBuilder.Append("<tr align='left' " + rowClass + " >");
                    strBuilder.Append("<td align='center'>" + slNo + "</td>");
                    strBuilder.Append("<td align='left'><input type='checkbox' " + (!noMobile ? "checked='checked'" : "disabled='disabled'") + " onclick=\"OnClickRowCheckBox('tblStudents',1)\"/></td>");
                    strBuilder.Append("<td> " + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                    strBuilder.Append("<td> " + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                    strBuilder.Append("<td> " + HttpUtility.HtmlEncode(mobileNo) + "</td>");
                    strBuilder.Append("</tr>");
                    slNo++;
                }
                strBuilder.Append("</table></div><br/>");
                strBuilder.Append("<table width='98%' cellspacing='0' cellpadding='2'>");
                strBuilder.Append("<tr><td style='width:30%' align='right'>Message</td>");
                // The message box starts with "Dear Student, ", and the client length counter
                // writes into the spncount span.
                strBuilder.Append("<td><textarea id='txtMessage' rows='3' cols='75' onkeyup=\"_checkTextAreaLength(this,null,'spncount')\">Dear Student, </textarea></td>");
                strBuilder.Append("</tr>");
                strBuilder.Append("<tr><td></td><td><span id='spncount'></span></td></tr>");
                strBuilder.Append("<tr>");
                strBuilder.Append("<td align='right'><input type='button' value='Send SMS' class='buttonStyle' onclick='_onSendClick()'/></td>");
                strBuilder.Append("<td align='left'><input type='button' value='Cancel' class='buttonStyle' onclick=\"_divstudents.innerHTML='';_divreport.innerHTML='';ResizeIFrame();\"/></td>");
                strBuilder.Append("</tr>");
                strBuilder.Append("</table>");
            }
            else
            {
                strBuilder.Append("<span class='style24'>No students data !</span>");
            }
        }
        else
        {
            strBuilder.Append("<span class='style24'>Sorry, database error !</span>");
        }
        return strBuilder.ToString();
    }

    /// <summary>
    /// Session state is available read-only for this call; the mobile number array is passed first
    /// and the roll numbers second, and the result string goes back to the client unchanged.
    /// </summary>
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string SendSMS(string[] arrRollNo, string[] arrMobileNo, string message)
    {
        SMSProcess objSMS = new SMSProcess();
        return objSMS.SendSMSByInternet(arrMobileNo, arrRollNo, message);
    }
}
