/*
 * Shows internal-exam marks per student for the chosen subjects, with a checkbox for each student
 * who has a parent mobile number. On first load, Page_Load sets the body onload handler, chains
 * client callbacks on the course, branch and semester selectors, and fills ddlYear. FillSubjects
 * and FillInternalExams return selector HTML for those callbacks. ShowStudentsList fetches the
 * marks and students in one call, then runs a separate StudentInformation query for each student
 * to find a contact number.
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

public partial class Correspondence_marksnattendance : System.Web.UI.Page
{
    /// <summary>
    /// Each method assigns a fresh instance to these fields before use, so they hold nothing
    /// between calls.
    /// </summary>
    General objGen;
    CAPAdminDAL objAdmin;
	StudentInformation objStdDAL;

	protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_marksnattendance));
        if (!IsPostBack)
        {
            HtmlGenericControl body = ((HtmlGenericControl)Master.FindControl("MasterBody"));
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }
            CourseBranchSemester1.BranchMethods = "_fillSubjects()";
            CourseBranchSemester1.SemesterMethods = "_fillSubjects();_fillInternalExams()";

            // The year is taken from the UTC time converted by General.ConvertUTCTimeToIndianTime.
            // ddlYear then lists "Till Now" with value "0", followed by the current year Y and the
            // year Y-1.
            int year = General.ConvertUTCTimeToIndianTime().Year;
            ddlYear.Items.Add(new ListItem("Till Now", "0"));
            ddlYear.Items.Add(new ListItem(year.ToString(), year.ToString()));
            year--;

            ddlYear.Items.Add(new ListItem(year.ToString(), year.ToString()));

            CourseBranchSemester1.CourseMethods = "_fillInternals();_fillExamYear()";
            // The semester callbacks are appended rather than replaced, so a semester change runs
            // _fillSubjects(), _fillInternalExams(), _fillInternals() and _fillExamYear() in that
            // order.
            CourseBranchSemester1.SemesterMethods += ";_fillInternals();_fillExamYear()";
        }
    }

    [Ajax.AjaxMethod]
    public string FillSubjects(int courseId, int branchId, int semesterId)
    {
        objGen = new General();
        return objGen.ShowSubjects(courseId, branchId, semesterId, false, "_onReset()", true);
    }
    [Ajax.AjaxMethod]
    public string FillInternalExams(int courseId, int semesterId)
    {
        objGen = new General();
        return objGen.ShowInternalExams(courseId, semesterId, "_onReset()");
    }
    [Ajax.AjaxMethod]
    public string ShowStudentsList(int courseId, int branchId, int semesterId, int subjectId, int examId, int sectionId, int batchId, int[] arrSubjectId, string[] arrSubject)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();

        // The result is read as two tables: marks rows carrying SubjectId, SerialNo, StudentId and
        // Marks, then the student list.
        DataSet ds = objAdmin.GetInternalExamMarks(courseId, branchId, semesterId, sectionId, subjectId, examId, batchId);
        if (ds != null)
        {
            DataTable dtMarks = ds.Tables[0];
            DataTable dtStudent = ds.Tables[1];

            int colMarks = arrSubjectId.Length;
            bool[] IsSubjectExists = new bool[colMarks];
            int[] serialNo = new int[colMarks];

            sb.Append("<table width='100%' id='tblInternalMarks' cellpadding='2' cellspacing='1' class='popupTable'>");

            DataRow[] dr = null;
            sb.Append("<tr class=\"gvHeaderStyle\"><td>Sl.No</td><td></td><td align='left'>Roll.No</td><td align='left'>Student Name</td>");

            for (int i = 0; i < colMarks; i++)
            {
                sb.Append("<td align='center'>" + HttpUtility.HtmlEncode(arrSubject[i]) + " </td> ");
                // The serial number comes from the first marks row for the subject. A subject with
                // no marks yet is treated as absent from the exam.
                dr = dtMarks.Select("SubjectId=" + arrSubjectId[i]);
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
            bool IsMarksPosted;
            string smsNum;

            // An index loop is used so the row number can drive the alternating row colour below.
            for (int r = 0; r < dtStudent.Rows.Count; r++)
            {
                // This runs one extra details query per student, so 40 students cost 40
                // getStudentDetails calls.
                objStdDAL = new StudentInformation();
                objStdDAL.StudentId = Convert.ToInt32(dtStudent.Rows[r]["StudentId"]);
                DataSet dsStudent = objStdDAL.getStudentDetails();

                // Rows 1, 3, 5 and so on get a white background, and even rows keep the default.
                if (r % 2 != 0)
                    sb.Append("<tr align='center' bgcolor=\"#FFFFFF\">");
                else
                    sb.Append("<tr align='center'>");
                sbStr = new StringBuilder();
                IsMarksPosted = false;
                smsNum = "";

                if (dsStudent != null)
                {
                    if (dsStudent.Tables.Count > 0)
                    {
                        if (dsStudent.Tables[0].Rows.Count > 0)
                        {
                            // Unlike a plain empty-string check, a father's number that is empty
                            // but not null still wins here, leaving smsNum empty even if the
                            // mother's number exists.
                            if (dsStudent.Tables[0].Rows[0]["FatherMobileNumber"] != DBNull.Value)
                                smsNum = dsStudent.Tables[0].Rows[0]["FatherMobileNumber"].ToString();
                            else if (dsStudent.Tables[0].Rows[0]["MotherMobileNumber"] != DBNull.Value)
                                smsNum = dsStudent.Tables[0].Rows[0]["MotherMobileNumber"].ToString();
                        }
                    }
                }

                sbStr.Append("<td align='left' title=\"" + HttpUtility.HtmlEncode(smsNum) + "\">" + HttpUtility.HtmlEncode(dtStudent.Rows[r]["RollNo"].ToString())
                + "</td><td align='left'>" + HttpUtility.HtmlEncode(dtStudent.Rows[r]["StudentName"].ToString()) + "</td>");

                for (int i = 0; i < colMarks; i++)
                {
                    // strMarks stays empty when the subject is not in the exam or the student has
                    // no row, so that cell is blank rather than "-".
                    String strMarks = "";
                    if (IsSubjectExists[i])
                    {
                        dr = dtMarks.Select("SerialNo=" + serialNo[i] +
                            " And StudentId=" + dtStudent.Rows[r]["StudentId"]);
                        if (dr.Length > 0)
                        {
                            // Only the first matching row's Marks value is shown.
                            strMarks = dr[0]["Marks"].ToString();
                            IsMarksPosted = true;
                        }
                    }

                    // The marks value is carried twice: in a hidden input and as visible text.
                    sbStr.Append("<td><input type=hidden style='text-align:right' size='5' title='Marks' value=\"" + HttpUtility.HtmlEncode(strMarks) + "\">" + HttpUtility.HtmlEncode(strMarks) + "</td>");
                }
                sb.Append("<td>" + rowNo + "</td>");
                // The checkbox value is the StudentId. It is checked when any mark was found and
                // disabled otherwise, and it is also disabled when no mobile number was found, so
                // a student with marks but no number gets a checked, disabled box.
                sb.Append("<td align=\"left\"><input type='checkbox' "
                              + (IsMarksPosted ? " checked='checked'" : " disabled='disabled'")
                              + " name=\"chkStd\" id=\"chkStd\"  value=\"" + dtStudent.Rows[r]["StudentId"] + "\"" + (smsNum == "" ? "disabled" : "") + "></td>");
                sb.Append(sbStr.ToString());

                sb.Append("</tr>");
                rowNo++;

            }
            sb.Append("</table>");
        }
        else
            sb.Append("<span class='style24'>Sorry, database error !</span>");

        return sb.ToString();
    }
}
