/*
 * Lets staff look up a student's letter and e-mail history with parents, pick students by course,
 * branch, semester and section, produce printable letters and record parents' responses. Page_Load
 * registers the page for Ajax and, on first load, copies the college name, address and today's
 * date into hidden fields for client script. The AjaxMethod members are called from the browser;
 * each creates a fresh CAPAdminDAL in objAdmin and returns an HTML fragment or a status string for
 * the client to insert. FillStudent and FillStudents render tables whose element ids and hidden
 * cells the client script reads back, and SaveCorrespondence both stores the correspondence and
 * returns one letter per selected student.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

using Ajax;
using NsCAPDAL;
using System.Data;
using System.Data.SqlClient;


public partial class Correspondence_parentscorrespondence : System.Web.UI.Page
{
    /// <summary>
    /// Reassigned at the start of every Ajax method, so no state is carried between calls.
    /// </summary>
    private CAPAdminDAL objAdmin = null;
    protected CourseBranchSemester CourseBranchSemester1;
    protected HiddenField hdnCollege;
    protected HiddenField hdnAddress;
    protected HiddenField hdnDate;
     
    protected void Page_Load(object sender, EventArgs e)
    {
        // Needed on every request, postbacks included, so the client-side proxies for the
        // AjaxMethod members exist.
        Utility.RegisterTypeForAjax(typeof(Correspondence_parentscorrespondence));

        if (!IsPostBack)
        {
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }

            hdnCollege.Value = General.CollegeName;
            hdnAddress.Value = General.CollegeAddress;
            hdnDate.Value = General.ConvertUTCTimeToIndianTime().ToString("dd-MM-yyyy");
        }
    }

    [Ajax.AjaxMethod()]
    public string FillStudent(string RollNo)
    {
        objAdmin = new CAPAdminDAL();
        StringBuilder strBuild = new StringBuilder();

        string Message = "";
        //Bringing Student and Previous Letters/E-mail Details
        DataSet ds = objAdmin.GetParentsCorrespondenceDetails(RollNo, ref Message);
        
        // An empty Message means the lookup succeeded; if it succeeded but ds is null, an empty
        // string is returned.
        if (Message == "")
        {
            if (ds != null)
            {
                DataTable dtDetails = ds.Tables[0];
                DataTable dtParents = ds.Tables[1];

                // Exactly one matching row is required; zero or several rows are both reported as
                // an invalid roll number.
                if (dtDetails.Rows.Count == 1)                
                {
                    DataRow dr = dtDetails.Rows[0];
                    // The hidden span keeps the StudentId for client script that needs it after
                    // this fragment is inserted.
                    strBuild.Append("<br/><span id='spnRollNo' style='display:none'> "+ dr["StudentId"].ToString()+"</span><table id='tblStudent' border='0' width='90%' class='popupTable' cellpadding='2'>");
                    strBuild.Append("<tr align='left'><td style='width:20%' align='right'><b>Name :</b></td><td style='width:35%'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()));
                    strBuild.Append("<td style='width:15%' align='right' valign='top'><b>Branch :</b></td><td>" + HttpUtility.HtmlEncode(dr["BranchName"].ToString()) + "</td></tr>");
                    strBuild.Append("<tr align='left'><td align='right'><b>Semester :</b></td><td>" + HttpUtility.HtmlEncode(dr["SemesterName"].ToString()) + "</td>");
                    strBuild.Append("<td align='right'><b>Section :</b></td><td align='left'>" + HttpUtility.HtmlEncode(dr["SectionId"].ToString()) + "</td></tr>");

                    if (dtParents.Rows.Count > 0)
                    {
                        // The history table starts hidden inside divDetails and is shown by the
                        // client when the plus image is clicked.
                        strBuild.Append("<tr><td colspan='4' align='left'><img src='..\\images\\plus.jpg' onclick='_showPreviousLetters(this)' title='Expand'>&nbsp;<b>Previous Letters/E-mails</b></td></tr>");
                        strBuild.Append("<tr><td colspan='4'><div id='divDetails' style='display:none'>");
                        strBuild.Append("<table width='100%' cellspacing='0' cellpadding='2' id='tblDetails'>");
                        strBuild.Append("<tr class='gvHeaderStyle'><td style='width:3%'>Sl.No</td>");
                        strBuild.Append("<td style='width:10%' align='left'>Date</td><td style='width:25%' align='left'>Subject</td>");
                        strBuild.Append("<td style='width:6%'>Mode</td><td style='width:25%' align='left'>Response</td>");
                        strBuild.Append("<td style='width:25%' align='left'>Remarks</td><td></td></tr>");
                        int SNo = 1;
                        foreach (DataRow row in dtParents.Rows)
                        {
                            strBuild.Append("<tr><td>" + SNo + "</td>");
                            strBuild.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["SendDate"].ToString()) + "</td>");
                            strBuild.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["Subject"].ToString()) + "</td>");
                            strBuild.Append("<td>" + HttpUtility.HtmlEncode(row["SendMode"].ToString()) + "</td>");
                            // Text areas are numbered by SNo, 1 upward, so the Update button's SNo
                            // lets the client find txtResponseN and txtRemarksN in the same row.
                            strBuild.Append("<td align='left'><textarea style='width:98%' rows='2' id='txtResponse" + SNo + "'>" + HttpUtility.HtmlEncode(row["ParentResponse"].ToString()) + "</textarea></td>");
                            strBuild.Append("<td align='left'><textarea style='width:98%' rows='2' id='txtRemarks" + SNo + "'>" + HttpUtility.HtmlEncode(row["Remarks"].ToString())  + "</textarea></td>");
                            // SerialNo and StudentId are written unquoted into the call, so the
                            // script expects them to be numbers.
                            strBuild.Append("<td><input type='button' value='Update' class='buttonStyle' onclick='_onUpdateClick(" + SNo + ","+ row["SerialNo"].ToString() +"," + row["StudentId"].ToString() + ")'/></td>");
                            strBuild.Append("</tr>");
                            SNo++;
                        }
                        strBuild.Append("</table>");
                        strBuild.Append("</div></td></tr>");
                    }
                    strBuild.Append("</table>");
                }
                else
                {
                    strBuild.Append("<span class='subMainHead'>Invalid roll number</span>");
                }
            }
            
        }
        else
        {
            strBuild.Append("<span class='subMainHead'>Error :" + Message + "</span>");
        }
        return strBuild.ToString();
    }

    [Ajax.AjaxMethod()]
    public string FillStudents(int CourseId, int BranchId, int SemesterId, int SectionId)
    {
        StringBuilder strBuild=new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataTable dt = new DataTable();
        dt = objAdmin.GetStudentsByCourseBranch(CourseId, BranchId, SemesterId, SectionId, 'R');
        int Count = dt.Rows.Count;        

        if (Count > 0)
        {
            strBuild.Append("<table id='tblStudent' width='85%' cellpadding='2' cellspacing='0' class='popupTable'>");
            // StudentId sits in the hidden first cell and the checkbox in column 1, which is the
            // column index handed to the checkbox helpers; all rows start checked.
            strBuild.Append("<tr align='left' class='gvHeaderStyle'><td style='display:none'></td><td style='width:10%'><input type='checkbox' id='chkAll' checked='checked' onclick=\"OnClickHeaderCheckBox('tblStudent',1,this)\"/>All</td>");
            strBuild.Append("<td style='width:20%'>Roll No</td><td>Name</td></tr>");
            for (int i = 0; i < Count; i++)
            {
                DataRow dr = dt.Rows[i];
                strBuild.Append("<tr align='left'><td style='display:none'>" + dr["StudentId"].ToString() + "</td><td><input type='checkbox' id='chk" + i.ToString() + "' checked='checked' onclick=\"OnClickRowCheckBox('tblStudent',1)\"/></td>");
                strBuild.Append("<td>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td></tr>");
            }
            strBuild.Append("</table>");
        }
        else
        {
            strBuild.Append("<span class='style24'>There are no students selected Course/Branch/Semester</span>");
        }
        return strBuild.ToString();
    }

    [Ajax.AjaxMethod()]
    public string SaveCorrespondence(int SerialNo,string SendMode,string Subject,string Body,string StudentIds,string RefNo,string CollegeName,string CollegeAddress)
    {
        StringBuilder strBuild = new StringBuilder();

        DataTable dt=new DataTable ();
        // Only StudentId is filled per row; SerialNo, ParentResponse and Remarks stay DBNull in
        // the table passed to the DAL.
        dt.Columns.Add("SerialNo", typeof(Int16));
        dt.Columns.Add("StudentId", typeof(Int32));
        dt.Columns.Add("ParentResponse", typeof(String));
        dt.Columns.Add("Remarks", typeof(String));        
        string[] arrId = StudentIds.Split(',');
        DataRow dr;

        // StudentIds is expected to end with a comma, so the last split element is skipped: "4,7,"
        // splits into three parts and only 4 and 7 get letters.
        for (int i = 0; i < arrId.Length-1; i++)
        {
            dr = dt.NewRow();
            // The DataTable converts the id string to Int32 on assignment, so a non-numeric id
            // throws here.
            dr["StudentId"] = arrId[i];
            dt.Rows.Add(dr);
            //==========================Letter with Collegename & Address========================//
            strBuild.Append("<table width='100%' cellspacing='0' cellpadding='2' style='page-break-after:always' >");
            strBuild.Append("<tr><td align='center' colspan='2' class='reportMainHeading'>" + HttpUtility.HtmlEncode(CollegeName) + "</td></tr>");
            strBuild.Append("<tr><td align='center' colspan='2' class='reportHeading1'>" + HttpUtility.HtmlEncode(CollegeAddress) + "</td></tr>");
            strBuild.Append("<tr><td></td><td align='right' class='reportHeading2'>Date :<span class='reportData2'>"+ General.ConvertUTCTimeToIndianTime().ToString("dd-MM-yyyy") +"</span></td></tr>");
            strBuild.Append("<tr><td colspan='2'><hr/></td></tr>");
            strBuild.Append("<tr><td style='width:20%' class='reportHeading2' align='right'>Subject :</td><td class='reportData1' align='left'>" + HttpUtility.HtmlEncode(Subject) + "</td></tr>");
            strBuild.Append("<tr><td class='reportHeading2'><p>Deare Parent,<p></td></tr>");
            strBuild.Append("<tr><td><td class='reportData1' align='left'>" + Body + "</td></tr>");
            
            strBuild.Append("<tr><td colspan='2' style='height:100px'></td></tr>");
            strBuild.Append("<tr><td></td><td align='right' class='reportHeading1'>Your's Sincerely</td></tr>");
            strBuild.Append("</table>");
        }
        objAdmin = new CAPAdminDAL();
        // Today's date and time in the app's Indian-time conversion, in a format such as
        // "05-Mar-2024 02:30 PM".
        string SentDate = General.ConvertUTCTimeToIndianTime().ToString("dd-MMM-yyyy hh:mm tt");
        // Convert.ToChar(string) needs a one-character SendMode and throws on an empty or longer
        // string.
        string Result = objAdmin.SaveParentCorrespondence(SerialNo, Convert.ToChar(SendMode), Subject, Body, SentDate, dt, RefNo);
                                
        // A non-empty DAL result is appended after the generated letters rather than replacing
        // them.
        if (Result != "")
        {
            strBuild.Append(Result);
        }                
        return strBuild.ToString();
    }

    [Ajax.AjaxMethod()]
    public string UpdateParentResponse(int SerialNo, int StudentId, string ParentResponse,string Remarks)
    {
        objAdmin = new CAPAdminDAL();        
        // The DAL's result string is returned to the client unchanged.
        return objAdmin.UpdateParentResponse(SerialNo, StudentId, ParentResponse, Remarks);        
    }
}
