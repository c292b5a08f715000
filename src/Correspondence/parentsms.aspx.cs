/*
 * Lets users look up students, one by roll number or many through course, hostel, route, halt and
 * caste filters, and send a text message to the students or their parents. The first load fills
 * the hostel, route and halt dropdowns. It also registers the class so that its Ajax-marked
 * methods can be called from browser script. Those methods return HTML fragments as strings: a
 * caste dropdown, a single-student send form, a filtered student table with checkboxes, and hostel
 * room options. The chosen numbers and message then go to SendSMS, which passes them to
 * SMSProcess.SendSMSByInternet and returns its result.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using Ajax;
using NsCAPDAL;
using System.Data;
using GSMCommunication;

public class Correspondence_parentsms : System.Web.UI.Page
{
    protected HtmlGenericControl spnHead;
    protected DropDownList ddlhostel;
    protected DropDownList ddlroute;
    protected DropDownList ddlhalts;

    /// <summary>
    /// Each Ajax method assigns a new CAPAdminDAL here before using it, so no method relies on a
    /// value left by an earlier call.
    /// </summary>
    private CAPAdminDAL objAdmin = null;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration sits outside the IsPostBack check, so it runs on every request, postbacks
        // included.
        Utility.RegisterTypeForAjax(typeof(Correspondence_parentsms));

        if (!IsPostBack)
        {
            // The null check lets the page still load under a master that has no MasterBody
            // control; it just gets no onload hook.
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }
            
            //Filtering controls
            CAPStoresDAL dal = new CAPStoresDAL();
            ddlhostel.DataTextField = "hostelname";
            ddlhostel.DataValueField = "hostelid";
            ddlhostel.DataSource = dal.GetHostelsList();
            ddlhostel.DataBind();
            // The "All" entry is inserted after DataBind so that binding cannot clear it, and its
            // value "0" marks no selection. The hostel and halt entries read "-All-" while the
            // route entry reads "All".
            ddlhostel.Items.Insert(0, new ListItem("-All-", "0"));

            ddlroute.DataTextField = "routeno";
            ddlroute.DataValueField = "routeid";
            ddlroute.DataSource = dal.GetRoutesList();
            ddlroute.DataBind();
            ddlroute.Items.Insert(0, new ListItem("All", "0"));

            ddlhalts.DataTextField = "haltname";
            ddlhalts.DataValueField = "haltid";
            ddlhalts.DataSource = dal.GetHaltNames();
            ddlhalts.DataBind();
            ddlhalts.Items.Insert(0, new ListItem("-All-", "0"));

            ddlhostel.Attributes.Add("onchange", "fillHostelRooms(this)");
        }
    }
    /// <summary>
    /// Returns an empty string when there are no castes. Otherwise it returns a select whose first
    /// option text, "- All -", is the exact string ShowStudentsList treats as no caste filter.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string getCasts()
    {
        StringBuilder strDetails = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataTable dt = objAdmin.GetCastes();
        if (dt != null && dt.Rows.Count > 0)
        {
            strDetails.Append("<select id='ddlCategory' ><option value='0' >- All -</option>");
            foreach (DataRow dr in dt.Rows)
            {
                strDetails.Append("<option value='" + dr["CasteId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["CasteName"].ToString()) +"</option>");
            }

            strDetails.Append("</select>");
        }
        return strDetails.ToString();
    }
    
    /// <summary>
    /// Has four outcomes. A non-empty DAL message is returned unchanged, a null table gives an
    /// empty string, and zero rows give "Invalid roll number !". Otherwise a send form is built
    /// from the first row only. sendTo "P" selects ParentMobile, and any other value selects the
    /// student's MobileNumber.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string ShowStudentDetails(string rollNo , string sendTo)
    {
        StringBuilder strDetails = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        string strMessage = "";
        DataTable dt = objAdmin.GetStudentDetails(rollNo, ref strMessage);
        if (strMessage == "")
        {
            if (dt != null)
            {                
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    strDetails.Append("<table width='75%' class='popupTable' cellpadding='2' cellspacing='0'>");
                    strDetails.Append("<tr><td colspan='3' class='gvHeaderStyle'>Student Details</td></tr>");
                    strDetails.Append("<tr><td style='width:20%' align='right'>Name</td><td style='width:1%'>:</td><td align='left'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td></tr>");
                    if (sendTo == "P")
                    {
                        strDetails.Append("<tr ><td align='right'>Parent Mobile.No</td><td>:</td><td align='left'><span id='spnMobile'>" + HttpUtility.HtmlEncode(dr["ParentMobile"].ToString()) + "</span></td></tr>");
                    }
                    else
                    {
                        strDetails.Append("<tr><td align='right'>Mobile.No</td><td>:</td><td align='left'><span id='spnMobile'>" + HttpUtility.HtmlEncode(dr["MobileNumber"].ToString()) + "</span></td></tr>");
                    }
                    strDetails.Append("<tr><td align='right'>Message</td><td>:</td><td align='left'><textarea id='txtMsg' style='width:90%' rows='2' onkeyup=\"_checkTextAreaLength(this,null,'spncount')\"></textarea></td></tr>");
                    strDetails.Append("<tr><td></td><td></td><td align='left'><span id='spncount'></span></td></tr>");
                    // The chosen number is written into the _sendSMS call, so this form's Send
                    // button targets that single number.
                    strDetails.Append("<tr><td colspan='3'><input type='button' class='buttonStyle' value='Send' onclick=\"_sendSMS('" + (sendTo == "P" ? dr["ParentMobile"] : dr["MobileNumber"]).ToString() + "')\"/>");
                    strDetails.Append("<input type='button' value='Cancel' class='buttonStyle' onclick='_onCancelClick()'/></td></tr>");
                    strDetails.Append("</table>");
                }
                else
                {
                    strDetails.Append("Invalid roll number !");
                }
            }
        }
        else
        {
            strDetails.Append(strMessage);
        }
        return strDetails.ToString();
    }

    /// <summary>
    /// Char.Parse throws unless studenttype is exactly one character. Hostel, room, route and halt
    /// filtering is left to the DAL, while caste filtering happens here on the returned table.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string ShowStudentsList(int courseId, int branchId, int semesterId, int section, 
        string sendTo, string Caste, string studenttype, int hostelid, string roomno, int routeid, int haltid)
    {
        StringBuilder strStudents = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataTable dt = objAdmin.GetStudentsByCourseBranch(courseId, branchId, semesterId, Char.Parse(studenttype), hostelid, roomno, routeid, haltid);
        // "No students !" appears only when the DAL returns no rows. If the caste filter removes
        // every row, the table is still built, with headers and no data rows.
        if (dt != null && dt.Rows.Count > 0)
        {
                DataRow[] rows = null;
                // Single quotes are doubled for the DataTable filter syntax, so O'Neil becomes
                // Caste='O''Neil'. A null Caste concatenates as nothing, giving Caste='', which
                // matches only rows with an empty caste.
                if (Caste == "- All -")
                    rows = dt.Select();
                else
                    rows = dt.Select("Caste='" + (Caste == null ? Caste : Caste.Replace("'", "''")) + "'");
                strStudents.Append("<table width='80%' class='popupTable' cellspacing='0' cellpadding='2' id='tblStudents'>");
                strStudents.Append("<tr class='gvHeaderStyle' align='left'><td style='width:5%'>Sl.No</td>");
                strStudents.Append("<td><input type='checkbox' id='chkHead' checked='checked' onclick=\"OnClickHeaderCheckBox('tblStudents',1,this)\"/></td></td><td>Roll.No</td>");
                strStudents.Append("<td>Student Name</td>");
                strStudents.Append("<td>" + (sendTo == "P" ? "Parent Mobile.No" : "Mobile.No") + "</td></tr>");
                // ind numbers only the rows kept by the filter, starting at 1.
                int ind = 1;
                foreach (DataRow dr in rows)
                {
                    // Every data row is named "data" and starts checked. The header checkbox, also
                    // checked, calls OnClickHeaderCheckBox on tblStudents.
                    strStudents.Append("<tr align='left' name='data'>");
                    strStudents.Append("<td>" + ind + "</td>");
                    strStudents.Append("<td><input type='checkbox' checked='checked' onclick=\"OnClickRowCheckBox('tblStudents',0)\"/></td>");
                    strStudents.Append("<td>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                    strStudents.Append("<td>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                    if (sendTo == "P")
                    {
                        // In parent mode this reads FatherMobileNumber, whereas ShowStudentDetails
                        // reads ParentMobile from its own query.
                        strStudents.Append("<td>" + HttpUtility.HtmlEncode(dr["FatherMobileNumber"].ToString()) + "</td>");
                    }
                    else
                    {
                        strStudents.Append("<td>" + HttpUtility.HtmlEncode(dr["MobileNumber"].ToString()) + "</td>");
                    }
                    strStudents.Append("</tr>");
                    ind++;
                }
                strStudents.Append("<tr><td colspan='2' align='right'>Message</td>");
                strStudents.Append("<td colspan='3' align='left'><textarea id='txtMsg' rows='2' style='width:90%' onkeyup=\"_checkTextAreaLength(this,null,'spncount')\"></textarea></td></tr>");
                strStudents.Append("<tr><td colspan='3' align='left'><span id='spncount'></span></td></tr>");
                // Unlike the single-student form, Send here passes null rather than a number.
                strStudents.Append("<tr><td colspan='3' align='right'><input type='button' class='buttonStyle' value='Send' onclick='_sendSMS(null)'/></td>");
                strStudents.Append("<td colspan='2' align='left'><input type='button' class='buttonStyle' value='Cancel' onclick='_onCancelClick()'/></td></tr>");
                strStudents.Append("</table>");
        }
        else
        {
            strStudents.Append("<span class='style24'>No students !</span>");
        }
        return strStudents.ToString();
    }

    #region SendSMS
    /// <summary>
    /// Requests read access to session state, which the other Ajax methods do not ask for.
    /// </summary>
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string SendSMS(string[] arrMobileNo, string[] arrRollNo, string sendMessage , string sendBy)
    {
        SMSProcess sms = new SMSProcess();
        return sms.SendSMSByInternet(arrMobileNo, arrRollNo, sendMessage);
    }
    #endregion

    [Ajax.AjaxMethod()]
    public string ShowHostelRooms(int hostelid)
    {
        General gn = new General();
        // Delegates room listing to General.FillHostelRooms with the fixed arguments "All", an
        // empty string and 0, and returns its string unchanged.
        return gn.FillHostelRooms(hostelid, "All", string.Empty, 0);
    }
}
