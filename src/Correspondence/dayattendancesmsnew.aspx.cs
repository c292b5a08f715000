/*
 * Builds HTML tables, through Ajax calls from the browser, that list students absent on a given
 * date, and sends SMS messages to their parents. FillAbsentStudents walks each requested branch
 * and its sections and calls ShowDayAttendance once per section. ShowDayAttendance loads the day's
 * period frame, absences, students, subjects and elective enrolments from the data layer, and it
 * emits one row for each student absent in at least one period. SMSSendStatus is consulted first
 * for each section, so a section that has already been notified shows a banner and its checkboxes
 * start unchecked. The row checkboxes carry parent mobile numbers. SendSMSToAbsentees receives
 * numbers, roll numbers and messages as parallel arrays, sends them and records a send log.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using GSMCommunication;
using Ajax;
using System.Text;

public partial class Correspondence_dayattendancesmsnew : System.Web.UI.Page
{
    /// <summary>
    /// Data access object created anew on each FillAbsentStudents call; the other methods use their
    /// own local instances.
    /// </summary>
    CAPAdminDAL objdal;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registering the page type exposes its AjaxMethod members to client script; AjaxGeneral
        // is registered alongside so its methods can be called from the same page.
        Utility.RegisterTypeForAjax(typeof(Correspondence_dayattendancesmsnew));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }
    /// <summary>
    /// Callable from the browser and returns markup. arrbranchid and arrbranch are read by the same
    /// index, so arrbranch must be at least as long as arrbranchid. noofsections acts as a mode
    /// switch: 0 renders every section of each branch, and any other value renders only that
    /// section number.
    /// </summary>
    [AjaxMethod]
    public string FillAbsentStudents(int courseid, int semesterid, int[] arrbranchid, string[] arrbranch, int batch, int noofsections, string doa)
    {
        StringBuilder strbuilder = new StringBuilder();
        strbuilder.Append("<div style='overflow-x:auto'>");
        strbuilder.Append("<table cellspacing='0' cellpadding='2' class='popupTable' id='tblAttendance'>");
        int i = 0;
        // Saved so that noofsections can be restored after each branch, because the loop
        // overwrites it.
        int iNoOfSections = noofsections;

        objdal = new CAPAdminDAL();

        for (int branchindex = 0; branchindex < arrbranchid.Length; branchindex++)
        {
            // A branch name of "-" suppresses the branch heading row.
            if (arrbranch[branchindex] != "-")
            {
                strbuilder.Append("<tr class='gvHeaderStyle'><td align='left' colspan='2'>" + arrbranch[branchindex] + "</td></tr>");
            }

            // Example: if the lookup returns 4, sections 1 through 4 are rendered by the loop
            // below; a missing row or a non-positive count falls back to one section, rendered as
            // section 1.
            if (noofsections == 0)
            {
                DataTable dtsection = objdal.GetBranchSections(courseid, arrbranchid[branchindex], batch);
                if (dtsection.Rows.Count > 0)
                {
                    noofsections = Convert.ToInt16(dtsection.Rows[0]["noofsections"]);
                }
                noofsections = (noofsections <= 0) ? 1 : noofsections;
                i = 1;
            }
            else
            {
                // Example: a caller value of 3 gives i = 3 and a count of 1, so only section 3 is
                // rendered, through the single-section path.
                i = noofsections;
                noofsections = 1;
            }

            if (noofsections == 1)
            {
                strbuilder.Append("<tr><td valign='top' colspan='2'>");
                strbuilder.Append(ShowDayAttendance(courseid, arrbranchid[branchindex], semesterid, i, doa, string.Empty, string.Empty, string.Empty, true));
                strbuilder.Append("</td></tr>");
            }
            else
            {
                i = 1;
                for (; i <= noofsections; i++)
                {
                    // Only the final section of the branch gets true.
                    bool islastsection = (i == noofsections ? true : false);
                    strbuilder.Append("<tr><td valign='top' colspan='2'>");
                    strbuilder.Append(ShowDayAttendance(courseid, arrbranchid[branchindex], semesterid, i, doa, string.Empty, string.Empty, string.Empty, islastsection));
                    strbuilder.Append("</td></tr>");
                }
            }
            // Restores the caller's value so the next branch makes the same mode choice instead of
            // reusing this branch's section count.
            noofsections = iNoOfSections;
        }

        // The Send SMS and Cancel buttons appear once, after all branches.
        strbuilder.Append("<tr><td align='right' style='width:50%'><input type='button' value='Send SMS' class='buttonStyle' onclick='onSMSSendClick()'/></td>");
        strbuilder.Append("<td align='left'><input type='button' value='Cancel' onclick='onSMSCancelClick()' class='buttonStyle'/></td>");
        strbuilder.Append("</tr>");

        strbuilder.Append("</table>");
        strbuilder.Append("</div>");

        return strbuilder.ToString();
    }

    /// <summary>
    /// Returns an empty string when the data set is null or has fewer than three tables.
    /// </summary>
    private string ShowDayAttendance(int courseId, int branchId, int semesterId, int section, string doa, string course, string branch, string semester,bool islastsection)
    {
        StringBuilder strbuilder = new StringBuilder();

        CAPAdminDAL objdal = new CAPAdminDAL();
        string errMsg = "";
        DataSet ds = objdal.GetStudentsDayAttendance(courseId, branchId, semesterId, section, doa, ref errMsg);

        if (ds != null && ds.Tables.Count >= 3)
        {
            // Tables by position: 0 is the day's period frame (period, subject, batch), 1 holds
            // the absences, 2 the students, 5 the subjects with their type, and 8 the elective
            // enrolments.
            DataTable dtframe = ds.Tables[0];
            DataTable dtdayabsent = ds.Tables[1];
            DataTable dtstudents = ds.Tables[2];
            DataTable dtsubjects = ds.Tables[5];
            DataTable dtelectivesubjects = ds.Tables[8];

            if (dtframe.Rows.Count > 0)
            {
                bool bsendstatus = false;
                // Called before the table is built because its result decides whether the
                // checkboxes start checked.
                strbuilder.Append(SMSSendStatus(branchId, semesterId, section, doa, out bsendstatus));

                DataView defaultview = dtframe.DefaultView;
                // Distinct period numbers. The header loop and the per-student loop both iterate
                // this same table, which keeps k aligned with arrsubjectstype.
                DataTable dtperiods = defaultview.ToTable(true, new string[]{"PeriodNo"});
                // The ids are joined without separators; for example, course 2, branch 5, semester
                // 3 and section 1 give tbl_2531. The checkbox handlers receive this id.
                string atablename = "tbl_"+courseId + branchId + semesterId + section;

                char[] arrsubjectstype = new char[dtperiods.Rows.Count];
                int k = 0;

                DataRow[] dr = null;
                strbuilder.Append("<table width='100%' class='popupTable' cellpadding='2' cellspacing='0' name='tblbranch' id='" + atablename + "'>");
                // The header cells carry the course, branch, semester and section ids in their
                // name attributes.
                strbuilder.Append("<tr class='gvHeaderStyle' name='" + courseId + "'>");
                strbuilder.Append("<td name='" + branchId + "'>Sl.No</td>");
                // The header checkbox starts checked only when no SMS has been recorded for this
                // section and date.
                strbuilder.Append("<td name='" + semesterId + "'><input type='checkbox' "+ (bsendstatus == false? "checked='checked''":"") +" value='' onclick=\"OnClickHeaderCheckBox('" + atablename + "',1,this)\"/></td>");
                strbuilder.Append("<td align='left' name='" + section + "'>Roll.No</td>");                
                strbuilder.Append("<td align='left'>Student Name</td>");
                
                foreach (DataRow drow in dtperiods.Rows)
                {
                    // Period number -1 is labelled as an extra class and gets the name E.
                    if (drow["PeriodNo"].ToString() != "-1")
                    {
                        strbuilder.Append("<td name='" + drow["PeriodNo"].ToString() + "'>Period" + drow["PeriodNo"].ToString() + "</td>");
                    }
                    else
                    {
                        strbuilder.Append("<td name='E'>Extra Class</td>");
                    }
                    // Defaults to '-' when the period has no frame row or its subject is not
                    // found. Otherwise it takes the subject type of the first frame row for that
                    // period, and the type 'Z' is handled as elective below.
                    arrsubjectstype[k] = '-';
                    dr = dtframe.Select("periodno=" + drow["periodno"].ToString());
                    if (dr.Length > 0)
                    {
                        dr = dtsubjects.Select("subjectid=" + dr[0]["subjectid"].ToString());
                        if (dr.Length > 0)
                        {
                            arrsubjectstype[k] = Convert.ToChar(dr[0]["subjecttype"]);
                        }
                    }
                    k++;
                }
                strbuilder.Append("</tr>");

                int rowindex = 1;
                foreach (DataRow drstu in dtstudents.Rows)
                {
                    // The father's number is preferred; the mother's is used only when the
                    // father's is null or empty.
                    string sParentMobileNumber = "";
                    if (drstu["FatherMobileNumber"] != DBNull.Value)
                        sParentMobileNumber = drstu["FatherMobileNumber"].ToString();
                    if(sParentMobileNumber == "" && drstu["MotherMobileNumber"] != DBNull.Value)
                        sParentMobileNumber = drstu["MotherMobileNumber"].ToString();
                 
                    StringBuilder sbperiodwiseatt = new StringBuilder();
                    bool bshowstudent = false;
                    k = 0;

                    foreach (DataRow drperiod in dtperiods.Rows)
                    {
                        // Frame rows with BatchId 0 match every student; other rows match only the
                        // student's own batch. When no row matches, the cell shows '-'.
                        dr = dtframe.Select("PeriodNo=" + drperiod["PeriodNo"].ToString() + " And (BatchId=0 Or BatchId=" + drstu["BatchId"].ToString() + ")");
                        if (dr.Length > 0)
                        {
                            bool bisstudentelective = false;
                           //for elective check whether he is a elective subject student or not
                            if (arrsubjectstype[k] == 'Z')
                            {
                                // The student counts for this period if enrolled in any one of the
                                // matched subjects as an elective.
                                foreach (DataRow drele in dr)
                                {
                                    DataRow[] drelectivestu = dtelectivesubjects.Select("studentid=" + drstu["studentid"].ToString() + " and electiveid=" + drele["subjectid"].ToString());

                                    if (drelectivestu.Length > 0)
                                    {
                                        bisstudentelective = true;
                                        break; 
                                    }
                                }
                            }

                            // Non-elective periods always apply; elective periods apply only to
                            // enrolled students, and everyone else gets '-'.
                            if (arrsubjectstype[k] != 'Z' || bisstudentelective)
                            {
                                dr = dtdayabsent.Select("StudentId=" + drstu["StudentId"].ToString() + " And PeriodNo=" + drperiod["PeriodNo"].ToString());
                                // Exactly one absence row marks A; zero or several rows fall
                                // through to P. A single A is enough to list the student.
                                if (dr.Length == 1)
                                {
                                    sbperiodwiseatt.Append("<td>A</td>");
                                    bshowstudent = true;
                                }
                                else
                                {
                                    sbperiodwiseatt.Append("<td>P</td>");
                                }
                            }
                            else
                            {
                                sbperiodwiseatt.Append("<td>-</td>");
                            }
                        }
                        else
                        {
                            sbperiodwiseatt.Append("<td>-</td>");
                        }
                        k++;
                    }

                    // Students with no absence that day are left out, and rowindex numbers only
                    // the listed rows.
                    if (bshowstudent == true)
                    {
                        strbuilder.Append("<tr><td>" + rowindex.ToString() + "</td>");
                        // The checkbox value carries the parent mobile number. Without a number
                        // the box is disabled and never pre-checked, and an earlier send leaves
                        // every box unchecked.
                        strbuilder.Append("<td><input type='checkbox' "+ ((bsendstatus==false && sParentMobileNumber!="")?"checked='checked'":string.Empty) +" name='cbrow' onclick=\"OnClickRowCheckBox('" + atablename + "',1)\" value='"+ sParentMobileNumber+"' "+ (sParentMobileNumber == ""? "disabled='disabled'":"") +"/></td>");
                        // The mobile number also appears as the tooltip on the roll number.
                        strbuilder.Append("<td  align='left' title='"+ sParentMobileNumber +"'>"+HttpUtility.HtmlEncode(drstu["RollNo"].ToString())+"</td>");                       
                        strbuilder.Append("<td  align='left'>" + HttpUtility.HtmlEncode(drstu["StudentName"].ToString()) + "</td>");
                        strbuilder.Append(sbperiodwiseatt.ToString());
                        strbuilder.Append("</tr>");
                        rowindex++;
                    }
                }
                strbuilder.Append("</table>");
            }
            else
            {
                // Shown when no periods were recorded for the section on that date.
                strbuilder.Append("<span class='style24'>No attendance on selected date<span>");
            }
        }
        return strbuilder.ToString();
    }

    /// <summary>
    /// Returns a red banner and sets sendstatus to true when a send date is recorded for the
    /// day-attendance kind 'D' with this branch, semester, section and date. Otherwise it returns
    /// an empty string and sendstatus stays false.
    /// </summary>
    private string SMSSendStatus(int branchId,int semesterId,int section,string doa,out bool sendstatus)
    {
        StringBuilder strbuilder = new StringBuilder();
        CAPAdminDAL objdal = new CAPAdminDAL();

        sendstatus = false;

        DataTable dt = objdal.ShowSMSSendStatus('D', branchId, semesterId, section, doa);
        if (dt != null)
        {
            DataRow dr = dt.Rows[0];
            if (dr["SendDate"].ToString() != "")
            {
                strbuilder.Append("<table width='75%' class='popupTable' cellspacing='0'>");
                strbuilder.Append("<tr style='background-color:Red;color:White;font-family:Arial;font-size:12px,font-weight:bold' >");
                strbuilder.Append("<td><b>");
                strbuilder.Append("SMS sent to this day "+ doa +" on " + dr["SendDate"].ToString() + " by "+ HttpUtility.HtmlEncode(dr["EmployeeName"].ToString()));
                strbuilder.Append("</b></td>");
                strbuilder.Append("</tr>");
                strbuilder.Append("</table>");

                sendstatus = true;
            }
        }

        return strbuilder.ToString();
    }
   
    /// <summary>
    /// Session read access is requested because the user id comes from session. The three arrays
    /// are passed to the SMS sender together as parallel arrays.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string SendSMSToAbsentees(string[] arrRollNo, string[] arrMobileNo, string[] arrMessage, int branchId, int semesterId, int sectionId,string doa)
    {
        SMSProcess objsms = new SMSProcess();

        string strresponse= objsms.SendSMSByInternet(arrMobileNo, arrRollNo, arrMessage);
        // The date is converted after sending, so only the log receives the converted form.
        doa=General.DateConversion(doa);

        CAPAdminDAL objdal = new CAPAdminDAL();
        // Stays 0 when the session has no UserId; the log is still written.
        int userid = 0;
        if (HttpContext.Current.Session["UserId"] != null)
        {
            userid = (int)HttpContext.Current.Session["UserId"];
        }
        // Written once per call for the section, whatever text the send returned. 'D' is the same
        // kind that SMSSendStatus queries.
        objdal.SaveSMSLog_AttendanceMarks('D',branchId, semesterId, sectionId, 0, userid,doa);

        // The sender's response text is returned to the client unchanged.
        return strresponse;
    }
}
