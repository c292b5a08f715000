/*
 * Keeps a student's alumni history: rows of work, further study and location, each with a join
 * date. ShowStudentDetails looks a student up by roll number and returns their details plus a
 * table of history rows. It embeds ids in name and title attributes for the page's script to read
 * back when editing or deleting. SaveAlumniHistory and RemoveHistory write through CAPAdminDAL and
 * return "SE" when the session has no UserId.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using System.Net.Mail;
using NsCAPDAL;
using Ajax;

public partial class Correspondence_alumnihistory : System.Web.UI.Page
{
    /// <summary>
    /// Recreated in each Ajax method before use, so it holds nothing between calls.
    /// </summary>
    CAPAdminDAL objdal;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registered on every request so the script can call the Ajax methods below.
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_alumnihistory));
    }

    #region [ajaxmethods]

    [Ajax.AjaxMethod]
    public string ShowStudentDetails(string rollno)
    {
        StringBuilder sb = new StringBuilder();
        objdal = new CAPAdminDAL();
        string msg = string.Empty;
        //Getting the Details of the student
        DataSet _ds = objdal.GetAlumniHistory(rollno, out msg);
        if (msg == string.Empty)
        {
            // Table 0 holds the student and table 1 the history, and only the first student row is
            // read.
            if (_ds.Tables.Count >= 2)
            {
                DataTable dtStudentDet = _ds.Tables[0];
                DataTable dtHistory = _ds.Tables[1];
                DataRow _drStudent = dtStudentDet.Rows[0];
                // The student's id is carried in the table's name attribute so the page's script
                // can read it back.
                sb.Append("<table width='80%' cellpadding='2' cellspacing='0' class='popupTable' id='tblstudent' name='" + _drStudent["studentid"].ToString() + "'>");
                sb.Append("<tr class='gvHeaderStyle'><td align='left' colspan='2'>Student Details</td></tr>");
                    sb.Append("<tr>");
                        sb.Append("<td style='width:15%' align='right'>Name:</td><td align='left'>" + HttpUtility.HtmlEncode(_drStudent["studentname"].ToString()) + "</td></tr>");
                    sb.Append("</tr>");
                    sb.Append("<tr>");
                        // The branch is appended after a comma only when it is not empty.
                        sb.Append("<td align='right'>Course:</td><td align='left'>" + _drStudent["coursename"].ToString() + (_drStudent["branch"].ToString()!=string.Empty ? ", "+ _drStudent["branch"].ToString() : string.Empty) + "</td></tr>");
                    sb.Append("</tr>");
                    sb.Append("<tr>");
                        sb.Append("<td align='right'>Mobile.No:</td><td align='left'>" + HttpUtility.HtmlEncode(_drStudent["mobilenumber"].ToString()) + "</td></tr>");
                    sb.Append("</tr>");
                    sb.Append("<tr>");
                        sb.Append("<td align='right'>E-mail:</td><td align='left'>" + HttpUtility.HtmlEncode(_drStudent["emailid"].ToString()) + "</td></tr>");
                    sb.Append("</tr>");
                    sb.Append("<tr>");
                        sb.Append("<td align='right'>Father Name:</td><td align='left'>" + HttpUtility.HtmlEncode(_drStudent["fathername"].ToString()) + "</td></tr>");
                    sb.Append("</tr>");
                    sb.Append("<tr>");
                        sb.Append("<td align='right'>Father Mobile:</td><td align='left'>" + _drStudent["fathermobilenumber"].ToString() + "</td></tr>");
                    sb.Append("</tr>");
                    sb.Append("<tr><td colspan='2' align='center'><input type='button' class='newbuttonStyle' value='New Entry' onclick='onNewEntryClick()'/></td></tr>");
                sb.Append("</table>");

                // Without history rows, only the student table is returned.
                if (dtHistory.Rows.Count > 0)
                {
                    sb.Append("<br/><table width='90%' cellpadding='2' cellspacing='0' class='popupTable' id='tblhistory'>");
                        sb.Append("<tr class='gvHeaderStyleSmall'>");
                            sb.Append("<td >Sl.No</td>");  
                            sb.Append("<td align='center'>Join Date</td>");
                            // Cells named tdwork and tdstudy group the working and studying
                            // columns under one name each.
                            sb.Append("<td name='tdwork' align='center' colspan='4'>Working Details</td>");
                            sb.Append("<td name='tdstudy' align='center' colspan='2'>Studying Details</td>");
                            sb.Append("<td align='left'>Location</td>");
                            sb.Append("<td></td>");
                            sb.Append("<td></td>");
                        sb.Append("</tr>");

                        sb.Append("<tr class='gvHeaderStyleSmall'>");
                        sb.Append("<td colspan='2'></td>");
                        sb.Append("<td align='left' name='tdwork'>Company</td>");
                        sb.Append("<td align='left' name='tdwork'>Designation</td>");
                        sb.Append("<td align='center' name='tdwork'>Package<br/>(per annum)</td>");
                        sb.Append("<td align='center' name='tdwork'>Experience<br/>(in years)</td>");
                        sb.Append("<td align='left' name='tdstudy'>Course</td>");
                        sb.Append("<td align='left' name='tdstudy'>College/University</td>");
                        sb.Append("<td colspan='3'></td>");
                        sb.Append("</tr>");
                        int count = 1;
                        foreach(DataRow dr in dtHistory.Rows)
                        {
                            // Each row's name holds its serialno, and the delete button passes the
                            // same number to onHistoryDeleteClick.
                            sb.Append("<tr name='" + dr["serialno"].ToString() + "'>");
                            sb.Append("<td>" + count + "</td>");
                            sb.Append("<td align='center'>" + dr["joindate"].ToString() + "</td>");
                            // Each id cell's title holds the lookup id, or "0" when the column is
                            // empty, so the script always finds a number. The cell text is the
                            // name.
                            sb.Append("<td align='left' name='tdwork' title='" + (dr["companyid"].ToString() == string.Empty ? "0" : dr["companyid"].ToString()) + "'>" + dr["companyname"].ToString() + "</td>");
                            sb.Append("<td align='left' name='tdwork' title='" + (dr["designationid"].ToString() == string.Empty ? "0" : dr["designationid"].ToString()) + "'>" + dr["designation"].ToString() + "</td>");
                            sb.Append("<td align='center' name='tdwork' >" + dr["package"].ToString() + "</td>");
                            sb.Append("<td align='center' name='tdwork' >" + dr["experience"].ToString() + "</td>");
                            sb.Append("<td align='left' name='tdstudy' title='" + (dr["courseid"].ToString() == string.Empty ? "0" : dr["courseid"].ToString()) + "'>" + dr["coursename"].ToString() + "</td>");
                            sb.Append("<td align='left' name='tdstudy' title='" + (dr["collegeid"].ToString() == string.Empty ? "0" : dr["collegeid"].ToString()) + "'>" + dr["collegename"].ToString() + "</td>");
                            sb.Append("<td align='left' title='" + (dr["locationid"].ToString() == string.Empty ? "0" : dr["locationid"].ToString()) + "'>" + dr["locationname"].ToString() + "</td>");
                            // The edit button passes itself and the row's presentstatus to
                            // onHistoryEditClick.
                            sb.Append("<td><div class='editimage' title='edit history' onclick=\"onHistoryEditClick(this,'" + dr["presentstatus"].ToString() + "')\"></div></td>");
                            sb.Append("<td><div class='deleteimage' title='delete history' onclick='onHistoryDeleteClick(" + dr["serialno"].ToString() + ")'></div></td>");
                            sb.Append("</tr>");
                            count++;
                        }
                    sb.Append("</table>"); 
                }
            }
            else
                sb.Append("<span class='style24'>Error while getting data</span>");
        }
        else
            sb.Append("<span class='style24'>" + msg + "</span>");

        return sb.ToString();
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string SaveAlumniHistory(int serialno, int studentid, string presentstatus,int companyid, string companyname, int designationid, string designation, double experience, double package,int courseid,string coursename,int collegeid, string collegename,int locationid,string locationname,string joindate)
    {
        // A missing UserId leaves userId at 0, which is answered with "SE".
        int userId = 0;
        if (Session["UserId"] != null)
            userId = Convert.ToInt32(Session["UserId"]);
         
        if (userId > 0)
        {
            // An empty join date is passed on unchanged; otherwise dd/MM/yyyy becomes yyyy-MM-dd.
            if (joindate != string.Empty)
                joindate = General.DateConversion(joindate);

            objdal = new CAPAdminDAL();
            // char.Parse needs presentstatus to be exactly one character and throws otherwise. The
            // DAL's string, saved with the user's id, is returned unchanged.
            return objdal.InsertUpdateAlumniHistory(serialno, studentid, char.Parse(presentstatus), companyid, companyname, designationid, designation, experience, package, courseid, coursename, collegeid, collegename, locationid, locationname, joindate,userId);
        }
        else
            return "SE";
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string RemoveHistory(int serialno)
    {
        // Returns the same "SE" answer when the session has no UserId; otherwise the DAL's result
        // for that serialno is returned.
        if (Session["UserId"] == null)
            return "SE";
        objdal = new CAPAdminDAL();
        return objdal.DeleteAlumniHistory(serialno);
    }

    #endregion
}
