/*
 * Lets a signed-in user file complaints and suggestions and see their own earlier ones, and lets a
 * level 1 user search all of them by date and delete any. Each Ajax method opens a new CAPAdminDAL
 * and reads the session: UserId names the poster, a missing DepartmentId marks a student and a
 * present one an employee, and a levelid of "1" gates the search and delete calls. Results go back
 * as HTML fragments or DAL strings for the page's script. The search table's Delete links call
 * back with the row's serialno and the same "C" or other flag, which DeleteComplaint turns into
 * the table to delete from.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using Ajax;
using System.Text;

public partial class Admin_suggestions : System.Web.UI.Page
{
    /// <summary>
    /// Reassigned at the start of each Ajax method, so no data layer object carries over from one
    /// call to the next.
    /// </summary>
    CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registered on every request, postbacks included, so the page's script can call both this
        // page's methods and AjaxGeneral's.
        Utility.RegisterTypeForAjax(typeof(Admin_suggestions));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        if (!IsPostBack)
        {
            // Only on the first load: when the master page's body is found, it runs _onBodyLoad()
            // once the page has loaded.
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }
        }
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string SubmitComplaint(string strComplaint)
    {
        objAdmin = new CAPAdminDAL();
        // Convert.ToInt32 turns a missing UserId into 0, which is then passed on as the poster.
        int userid = Convert.ToInt32(Session["UserId"]);
        // A missing DepartmentId routes the complaint to the student save and any value routes it
        // to the employee save; the DAL's string goes back to the script unchanged.
        if (Session["DepartmentId"] == null)
        {
            return objAdmin.SaveStudentComplaint(userid, strComplaint);
        }
        else
        {
            return objAdmin.SaveEmployeeComplaint(userid, strComplaint);
        }
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string SubmitSuggestion(string strSuggestion)
    {
        objAdmin = new CAPAdminDAL();
        int userid = Convert.ToInt32(Session["UserId"]);
        if (Session["DepartmentId"] == null)
        {
            return objAdmin.SaveStudentSuggestion(userid, strSuggestion);
        }
        else
        {
            return objAdmin.SaveEmployeeSuggestion(userid, strSuggestion);
        }
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string ShowCompalints()
    {
        StringBuilder strbuilder = new StringBuilder();
        int userid = Convert.ToInt32(Session["UserId"]);
        DataSet ds = new DataSet();
        objAdmin = new CAPAdminDAL();
        // This uses the same student or employee choice as the save methods. The DataSet must hold
        // complaints in table 0 and suggestions in table 1.
        if (Session["DepartmentId"] == null)
        {
            ds = objAdmin.GetStudentComplaintsAndSuggestions(userid);
        }
        else
        {
            ds = objAdmin.GetEmployeeComplaintsAndSuggestions(userid);
        }

        // With fewer than two tables nothing is built and an empty string is returned, as it also
        // is when both tables are empty.
        if (ds != null && ds.Tables.Count > 1)
        {
            DataTable dtcomplaints = ds.Tables[0];
            DataTable dtsuggestion = ds.Tables[1];
            int sno = 1;
            if (dtcomplaints.Rows.Count > 0)
            {
                strbuilder.Append("<table width='90%' cellspacing='0' cellpadding='2' id='tblcomplaints' class='popupTable'>");
                strbuilder.Append("<tr class='gvHeaderStyle'><td align='left' colspan='5'>Previous Complaints</td></tr>");
                strbuilder.Append("<tr align='left' class='gvHeaderStyle'><td style='width:5%'>Sl.No</td>");
                strbuilder.Append("<td style='width:10%'>Date</td><td >Complaint</td></tr>");

                foreach (DataRow dr in dtcomplaints.Rows)
                {
                    strbuilder.Append("<tr align='left'><td>" + sno + "</td>");
                    strbuilder.Append("<td>" + dr["PostedOn"].ToString() + "</td>");
                    strbuilder.Append("<td>" + HttpUtility.HtmlEncode(dr["StrDescription"].ToString()) + "</td>");
                    strbuilder.Append("</tr>");
                    sno++;
                }
                strbuilder.Append("</table>");
            }

            // Reset so that suggestions are numbered from 1 again rather than continuing after the
            // complaints.
            sno = 1;
            if (dtsuggestion.Rows.Count > 0)
            {
                // The leading '~' separates the suggestions table from the complaints table in the
                // single returned string; when there are no complaints, the string starts with it.
                strbuilder.Append("~<br/><table width='90%' cellspacing='0' cellpadding='2' id='tblsuggestions' class='popupTable'>");
                strbuilder.Append("<tr class='gvHeaderStyle'><td align='left' colspan='5'>Previous Suggestions</td></tr>");
                strbuilder.Append("<tr align='left' class='gvHeaderStyle'><td style='width:5%'>Sl.No</td>");
                strbuilder.Append("<td style='width:10%'>Date</td><td>Suggestion</td></tr>");

                foreach (DataRow dr in dtsuggestion.Rows)
                {
                    strbuilder.Append("<tr align='left'><td>" + sno + "</td>");
                    strbuilder.Append("<td>" + dr["PostedOn"].ToString() + "</td>");
                    strbuilder.Append("<td>" + HttpUtility.HtmlEncode(dr["StrDescription"].ToString()) + "</td>");
                    strbuilder.Append("</tr>");
                    sno++;
                }
                strbuilder.Append("</table>");
            }
        }
        return strbuilder.ToString();
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string SearchComplaintsAndSuggestions(string fromdate, string todate, string complaintorsuggestion)
    {
        StringBuilder strbuilder = new StringBuilder();

        // A user whose levelid is missing or is anything but "1" gets an empty string and no data.
        if (HttpContext.Current.Session["levelid"] == null || HttpContext.Current.Session["levelid"].ToString() != "1")
        {
            return strbuilder.ToString();
        }

        objAdmin = new CAPAdminDAL();
        fromdate = General.DateConversion(fromdate);
        // Both dates become yyyy-MM-dd. The time appended to the to-date makes the range take in
        // that whole last day instead of stopping at its midnight.
        todate = General.DateConversion(todate)+ " 23:59:59.999999";

        DataSet ds = objAdmin.GetAllCompalintsAndSuggestions(fromdate, todate);

        if (ds != null && ds.Tables.Count > 1)
        {
            DataTable dtdetails = null;
            // "C" picks the complaints table; any other flag, not only "S", picks suggestions.
            if (complaintorsuggestion == "C")
            {
                dtdetails = ds.Tables[0];
            }
            else
            {
                dtdetails = ds.Tables[1];
            }

            if (dtdetails.Rows.Count > 0)
            {                
                strbuilder.Append("<table width='90%' cellpadding='2' cellspacing='0' id='tbldata' class='popupTable'>");
                strbuilder.Append("<tr class='gvHeaderStyle'><td colspan='6' align='left'>" + (complaintorsuggestion == "C" ? "Complaints" : "Suggestions") + "</td></tr>");

                strbuilder.Append("<tr class='gvHeaderStyle'>");
                strbuilder.Append("<td>Sl.No</td>");
                strbuilder.Append("<td align='left'>Posted By</td>");
                strbuilder.Append("<td align='left'>Code & Name</td>");
                strbuilder.Append("<td align='left'>Date</td>");
                strbuilder.Append("<td align='left'>Description</td>");
                strbuilder.Append("<td></td>");
                strbuilder.Append("</tr>");

                int rowindex = 1;
                foreach (DataRow dr in dtdetails.Rows)
                {
                    strbuilder.Append("<tr>");
                    strbuilder.Append("<td>"+ rowindex +"</td>");
                    // A postedby of "S" shows Student; every other value shows Employee.
                    strbuilder.Append("<td align='left'>" + (dr["postedby"].ToString() == "S" ? "Student" : "Employee") + "</td>");
                    strbuilder.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["code"].ToString() +", "+ dr["personname"].ToString()) +"</td>");
                    strbuilder.Append("<td align='left'>" + dr["PostedOn"].ToString() + "</td>");
                    strbuilder.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["StrDescription"].ToString()) + "</td>");
                    // The row's serialno and the flag go to the script so that it can call
                    // DeleteComplaint for this row.
                    strbuilder.Append("<td><span class='spanLink' onclick=\"onComplaintDeleteClick(this,"+ dr["serialno"].ToString() + ",'"+ complaintorsuggestion +"')\">Delete</span></td>");
                    strbuilder.Append("</tr>");

                    rowindex++;
                }
                strbuilder.Append("</table>");
            }
            else
            {
                strbuilder.Append("No "+ (complaintorsuggestion=="C"?"complaints":"suggestions") +" data");
            }
        }
        else
        {
            // Reached when the DataSet is null or has fewer than two tables; an empty chosen table
            // gives the 'No ... data' text instead.
            strbuilder.Append("Error when getting data");
        }
        return strbuilder.ToString();
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string DeleteComplaint(int serialno,string complaintorsuggestion)
    {
        // This is the same level 1 gate as the search: other users get an empty string and nothing
        // is deleted.
        if (HttpContext.Current.Session["levelid"] == null || HttpContext.Current.Session["levelid"].ToString() != "1")
        {
            return "";
        }

        objAdmin = new CAPAdminDAL();
        // The flag picks the table as in the search ("C" for complaints, anything else for
        // suggestions). For example, serialno 42 with "C" gives delete from tblComplaints where
        // serialno=42.
        string sqlcompsugg = "delete from " + (complaintorsuggestion == "C" ? "tblComplaints" : "tblSuggestions") + " where serialno=" + serialno;
        return objAdmin.DeleteComplaintOrSuggestion(sqlcompsugg);
    }
}
