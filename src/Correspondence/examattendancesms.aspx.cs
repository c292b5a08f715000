/*
 * Lets a user view exam attendance by subject and send SMS messages about absent students. On
 * first load, Page_Load sets the body onload handler and gives the CourseBranchSemester1 control
 * client script to run on branch and semester changes. That script is what triggers FillSubjects
 * and FillExamTypes. ShowStudentsList renders one row per student with A, P or - for each
 * requested subject, and only absentees get an enabled, pre-checked checkbox.
 * SendExamAttendanceSMS passes the arrays gathered on the client to SMSProcess.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using NsCAPDAL;
using GSMCommunication;

public partial class Correspondence_examattendancesms : System.Web.UI.Page
{
    /// <summary>
    /// Each Ajax method assigns a fresh instance to these fields before using them, so no state
    /// carries over between calls.
    /// </summary>
    General objGen;
    CAPAdminDAL objAdmin;

    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_examattendancesms));
        // This wiring runs only on the first request, not on postbacks.
        if (!IsPostBack)
        {
            HtmlGenericControl body = ((HtmlGenericControl)Master.FindControl("MasterBody"));
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }
            // These values are client-script strings executed when the branch or semester changes.
            // A semester change refreshes both the subjects and the exams.
            CourseBranchSemester1.BranchMethods = "_fillSubjects()";
            CourseBranchSemester1.SemesterMethods = "_fillSubjects();_fillExams()";
        }
    }
    [Ajax.AjaxMethod]
    public string FillExamTypes(int courseId, int semesterId)
    {
        objGen = new General();
        // "_onReset()" is passed as a script string for the generated exam selector to call.
        return objGen.ShowInternalExams(courseId, semesterId, "_onReset()");
    }
    [Ajax.AjaxMethod]
    public string FillSubjects(int courseId, int branchId, int semesterId)
    {
        objGen = new General();
        return objGen.ShowSubjects(courseId, branchId, semesterId, false, "_onReset()", true);
    }
    [Ajax.AjaxMethod]
    public string ShowStudentsList(int branchId, int semesterId, int examId, int subjectId, int sectionId, int[] arrSubjectId, string []arrSubject)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();

        // The result is read as three tables: exam subjects with their SerialNo, absence rows
        // keyed by SerialNo and StudentId, and the student list.
        DataSet ds = objAdmin.GetInternalAttendance(branchId, semesterId, sectionId, subjectId, examId);
        if (ds != null)
        {
            DataTable dtSubject = ds.Tables[0];
            DataTable dtMarks = ds.Tables[1];
            DataTable dtStudent = ds.Tables[2];

            // arrSubjectId and arrSubject are parallel arrays. Position i of each describes the
            // same column, so arrSubject must be at least as long as arrSubjectId.
            int colMarks = arrSubjectId.Length;
            bool[] IsSubjectExists = new bool[colMarks];
            int[] serialNo = new int[colMarks];

            sb.Append("<table width='95%' id='tblList' cellpadding='2'  cellspacing='0' class='popupTable'>");

            DataRow[] dr = null;

            sb.Append("<tr class='gvHeaderStyle'><td>Sl.No</td><td></td><td align='left'>Roll.No</td><td align='left'>Student Name</td>");
            for (int i = 0; i < colMarks; i++)
            {
                sb.Append("<td>" + HttpUtility.HtmlEncode(arrSubject[i]) + "</td>");
                // Maps each requested subject to its SerialNo in this exam. For example,
                // arrSubjectId {5, 9} with only SubjectId 5 (SerialNo 2) in dtSubject gives
                // serialNo {2, 0} and IsSubjectExists {true, false}, so subject 9 shows "-".
                dr = dtSubject.Select("SubjectId=" + arrSubjectId[i]);
                if (dr.Length > 0)
                {
                    IsSubjectExists[i] = true;
                    // Convert.ToInt16 throws OverflowException for serial numbers above 32767.
                    serialNo[i] = Convert.ToInt16(dr[0]["SerialNo"]);
                }
                else
                {
                    IsSubjectExists[i] = false;
                    serialNo[i] = 0;
                }
            }            
            int rowNo = 1;
            StringBuilder sbStr;
            bool IsAbsent;
            string mobileNumber;
            foreach (DataRow row in dtStudent.Rows)
            {                
                sbStr = new StringBuilder();
                IsAbsent = false;
                mobileNumber = "";
                // The father's number is preferred. The mother's number is used when the father's
                // is null or an empty string.
                if (row["FatherMobileNumber"] != System.DBNull.Value)
                {
                    mobileNumber = row["FatherMobileNumber"].ToString();
                }
                if (mobileNumber == "" && row["MotherMobileNumber"] != System.DBNull.Value)
                {
                    mobileNumber = row["MotherMobileNumber"].ToString();
                }

                // The chosen mobile number is stored as the title attribute of the roll-number
                // cell instead of being shown as a column.
                sbStr.Append("<td align='left' title=\"" + HttpUtility.HtmlEncode(mobileNumber) + "\">" + HttpUtility.HtmlEncode(row["RollNo"].ToString())
                    + "</td><td align='left'>" + HttpUtility.HtmlEncode(row["StudentName"].ToString()) + "</td>");
                 
                for (int i = 0; i < colMarks; i++)
                {
                    if (IsSubjectExists[i])
                    {
                        // Any row for this serial number and student counts as absent. For
                        // example, one row with SerialNo 2 and StudentId 41 marks that student "A"
                        // in that subject.
                        dr = dtMarks.Select("SerialNo=" + serialNo[i] +
                            " And StudentId=" + row["StudentId"].ToString());
                        if (dr.Length > 0)
                        {
                            sbStr.Append("<td>A</td>");
                            IsAbsent = true;
                        }
                        else
                        {
                            sbStr.Append("<td>P</td>");
                        }
                    }
                    else
                    {
                        sbStr.Append("<td>-</td>");
                    }
                }

                sb.Append("<tr><td>" + rowNo + "</td>");
                // A student absent in at least one subject gets a checked box. Everyone else gets
                // a disabled box, so only absentees can be selected.
                sb.Append("<td><input type='checkbox' "
                        + (IsAbsent ? " checked='checked'" : " disabled='disabled'") + "></td>");
                sb.Append(sbStr.ToString());
                sb.Append("</tr>");
                rowNo++;
            }

            // The colspan covers the four fixed columns (Sl.No, checkbox, roll number, name) plus
            // one per subject, so 3 subjects give 7.
            sb.Append("<tr><td colspan='" + (colMarks + 4) 
                + "' style='white-space:nowrap'><input type='button' value='Save'"
                +" class='buttonStyle' onclick='_onSendSMS()'>&nbsp;");
            sb.Append("<input type='button' value='Cancel' onclick='_onReset()'"
                +" class='buttonStyle'/></td></tr>");
            sb.Append("</table>");
        }
        else
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        return sb.ToString();
    }


    /// <summary>
    /// The method is allowed read access to session state.
    /// </summary>
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string SendExamAttendanceSMS(string[] arrRollNo, string[] arrMobileNo, 
        string[] arrMessage)
    {
        SMSProcess sms = new SMSProcess();
        // The three arrays are passed in the order mobile numbers, roll numbers, messages, and
        // entries at the same index belong together.
        return sms.SendSMSByInternet(arrMobileNo, arrRollNo, arrMessage);
    }
}
