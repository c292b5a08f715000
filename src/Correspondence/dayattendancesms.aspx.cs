/*
 * Builds an attendance grid for one class and date, and sends SMS messages from arrays the page
 * script passes back. On the first request Page_Load points every selector change at the
 * _onCancelClick script function and stores a message template in hdnMsg for the script.
 * ShowDayAttendance reads three tables from the data layer: scheduled periods, absence records and
 * students. It puts the banner from SMSSendStatus above the grid. SendSMSToAbsentees sends the
 * messages and saves a 'D' log entry, which is the type SMSSendStatus reads back on a later
 * lookup.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Data.SqlClient;
using NsCAPDAL;
using GSMCommunication;
using Ajax;

public partial class Correspondence_dayattendancesms : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Correspondence_dayattendancesms));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        if (!IsPostBack)
        {
            CourseBranchSemester1.CourseMethods = "_onCancelClick()";
            CourseBranchSemester1.BranchMethods = "_onCancelClick()";
            CourseBranchSemester1.SemesterMethods = "_onCancelClick()";            
            CourseBranchSemester1.SectionMethods = "_onCancelClick()";
            hdnMsg.Value = "Dear Parent,  your ward(~) is absent for the periods ";
        }
    }

    [AjaxMethod]
    public string ShowDayAttendance(int courseId, int branchId, int semesterId, int section, string doa,
        string course, string branch, string semester)
    {
        StringBuilder sb = new StringBuilder();
        CAPAdminDAL objCAP = new CAPAdminDAL();
        string errMsg = "";
        DataSet ds = objCAP.GetStudentsDayAttendance(courseId, branchId, semesterId, section, doa, ref errMsg);
        // Fewer than three tables gives an empty string unless the data layer set errMsg, which is
        // then shown HTML-encoded.
        if (ds != null && ds.Tables.Count>=3)
        {
            DataTable dt = ds.Tables[0];
            DataTable dt1 = ds.Tables[1];
            DataTable dt2 = ds.Tables[2];
            if (dt.Rows.Count > 0)
            {
                sb.Append(SMSSendStatus(branchId, semesterId, section, doa));
                //Creating Distinct Table
                DataView dv = dt.DefaultView;
                dv.Sort = "PeriodNo";
                // ToTable with distinct true leaves one row per PeriodNo in sort order, so
                // scheduled rows for periods 2, 1, 2 give the columns Period1 and Period2;
                // PeriodNo -1 becomes the Extra Class column named E.
                DataTable dtDistinct = dv.ToTable(true, new string[]{"PeriodNo"});
                sb.Append("<div style='overflow-x:auto'>");
                sb.Append("<table border='1px' cellspacing='0' cellpadding='2' class='popupTable' id='tblAttendance'>");
                sb.Append("<tr class='gvHeaderStyle'><td>Sl.No</td><td><input type='checkbox' onclick=\"OnClickHeaderCheckBox('tblAttendance',1,this)\"/></td><td>Roll.No</td><td>Student Name</td>");
                foreach (DataRow dr in dtDistinct.Rows)
                {
                    if(dr["PeriodNo"].ToString() != "-1") 
                        sb.Append("<td name='" + dr["PeriodNo"].ToString() + "'>Period" + dr["PeriodNo"].ToString() + "</td>");
                    else
                        sb.Append("<td name='E'>Extra Class</td>");
                }
                sb.Append("</tr>");
                int i = 1;
                string phno = "";
                StringBuilder sbTab = new StringBuilder();
                bool absent = false;
                DataRow[] dd;
                foreach (DataRow dr in dt2.Rows)
                {
                    phno = "";
                    // The father's number is used unless it is null or empty, in which case the
                    // mother's is taken; the result may still be empty.
                    if (dr["FatherMobileNumber"] != DBNull.Value)
                    {
                        phno = dr["FatherMobileNumber"].ToString();
                    }
                    if (phno == "" && dr["MotherMobileNumber"] != DBNull.Value)
                    {
                        phno = dr["MotherMobileNumber"].ToString();
                    }

                    sbTab = new StringBuilder();
                    absent = false;
                    // The chosen number travels only in the title attribute of the roll number
                    // cell.
                    sbTab.Append("<td  align='left' title='" + HttpUtility.HtmlEncode(phno) + "'>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                    sbTab.Append("<td  align='left'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                    foreach (DataRow dr2 in dtDistinct.Rows)
                    {
                        // A period counts for this student when the schedule has a row for it with
                        // BatchId 0 or with the student's BatchId; other periods show -.
                        dd = dt.Select("PeriodNo=" + dr2["PeriodNo"].ToString() + " And (BatchId=0 Or BatchId=" + dr["BatchId"].ToString() + ")");
                        if (dd.Length > 0)
                        {
                            // Exactly one absence row marks A; no row, or more than one, marks P.
                            dd = dt1.Select("StudentId=" + dr["StudentId"].ToString() + " And PeriodNo=" + dr2["PeriodNo"].ToString());
                            if (dd.Length == 1)
                            {
                                sbTab.Append("<td>A</td>");
                                absent = true;
                            }
                            else
                            {
                                sbTab.Append("<td>P</td>");
                            }
                        }
                        else
                        {
                            sbTab.Append("<td>-</td>");
                        }
                    }
                    sb.Append("<tr><td>"+i+"</td>");
                    // The row checkbox starts checked when the student is absent in at least one
                    // period, so absentees are selected by default.
                    sb.Append("<td><input type='checkbox' "+ (absent ? " checked='checked'" : "") +"  onclick=\"OnClickRowCheckBox('tblAttendance',1)\"></td>");
                    sb.Append(sbTab.ToString());
                    sb.Append("</tr>");
                    i++;
                }
                sb.Append("</table>");
                sb.Append("</div>");
                sb.Append("<br/><input type='button' value='Send SMS' class='buttonStyle' onclick='_onClickSMS()'/>&nbsp;");
                sb.Append("<input type='button' value='Cancel' onclick='_onCancelClick()' class='buttonStyle'/>");                
            }
            else
            {
                sb.Append("<span class='style24'>No attendance on selected date<span>");
            }
        }
        else if (errMsg != "")
        {
            sb.Append("<span class='style24'>" + HttpUtility.HtmlEncode(errMsg) + "</span>");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Session access is read-write here so the handler can read UserId from the session.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string SendSMSToAbsentees(string[] arrRollNo, string[] arrMobileNo, string[] arrMessage, int branchId, int semesterId, 
        int sectionId, string doa)
    {
        SMSProcess sms = new SMSProcess();
        string errMsg = sms.SendSMSByInternet(arrMobileNo, arrRollNo, arrMessage);
        doa = General.DateConversion(doa);
        CAPAdminDAL objCAP = new CAPAdminDAL();
        int userId = 0;
        // With no UserId in the session the log is saved with userId 0.
        if (HttpContext.Current.Session["UserId"] != null)
        {
            userId= (int)HttpContext.Current.Session["UserId"];
        }
        // The log entry is written whether or not errMsg reports a failure; 'D' is the same type
        // SMSSendStatus queries, and 0 fills the fifth argument.
        objCAP.SaveSMSLog_AttendanceMarks('D', branchId, semesterId, sectionId,0,userId, doa);
        return errMsg;
    }

    private string SMSSendStatus(int branchId, int semesterId, int section, string doa)
    {
        StringBuilder sb = new StringBuilder();
        CAPAdminDAL objCAP = new CAPAdminDAL();
        // Only the first row is read, and the red banner appears when its SendDate is not empty,
        // naming who sent the SMS and when.
        DataTable dt = objCAP.ShowSMSSendStatus('D', branchId, semesterId, section, doa);
        if (dt != null)
        {
            DataRow dr = dt.Rows[0];
            if (dr["SendDate"].ToString() != "")
            {
                sb.Append("<table width='75%' class='popupTable' cellspacing='0'>");
                sb.Append("<tr style='background-color:Red;color:White;font-family:Arial;font-size:12px,font-weight:bold' >");
                sb.Append("<td><b>");
                // doa appears here as received, while SendSMSToAbsentees converts it with
                // General.DateConversion before saving.
                sb.Append("SMS sent to this day " + doa + " on " + dr["SendDate"].ToString() + " by " + HttpUtility.HtmlEncode(dr["EmployeeName"].ToString()));
                sb.Append("</b></td>");
                sb.Append("</tr>");
                sb.Append("</table>");
            }
        }
        return sb.ToString();
    }
}
