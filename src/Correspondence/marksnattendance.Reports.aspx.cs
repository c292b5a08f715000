/*
 * Serves Ajax calls that render internal marks, monthly and cumulative attendance, external marks
 * and date-range attendance as HTML tables, and a call that sends the SMS. Each Show method reads
 * a multi-table DataSet from CAPAdminDAL (CAPOldData for the old external marks) and first stores
 * a fresh CAPAdminDAL in the shared objAdmin field. It writes one row per student. The row's
 * checkbox title holds the parent's number (the father's, else the mother's), and its roll-number
 * cell title holds the student's own MobileNumber. SendSMS takes parallel arrays of roll numbers,
 * numbers and messages, sends to parents, students or both, and logs the send. SMSSendStatus puts
 * a banner above a table when a send is already logged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using System.Text;

using NsCAPDAL;
using GSMCommunication;


public partial class Correspondence_marksnattendance : System.Web.UI.Page
{


    [AjaxMethod]
    public string FillInternals(int courseId, int semesterId)
    {

        General objGen = new General();
        // Returns whatever HTML General.ShowInternalExams builds for this course and semester,
        // unchanged.
        return objGen.ShowInternalExams(courseId, semesterId);
    }





    #region INTERNAL MARKS
    /// <summary>
    /// CALLED FROM INTERNAL MARKS
    /// </summary>
    [AjaxMethod]
    public string ShowInternalMarks(int CourseId, int BranchId, int SemesterId, int Section, int ExamId)
    {
        // Builds the internal-marks table: theory columns ('T' or 'Z'), then lab columns ('L'),
        // then a total and a rounded-up percentage per student. Subjects of any other type get no
        // column and no share of the maximum or the totals.
        StringBuilder sb = new StringBuilder();

        objAdmin = new CAPAdminDAL();
        string msg = "";
        // Every table starts empty, so the row-count checks below work even when the DataSet is
        // null or has too few tables.
        DataSet dsMarksData = new DataSet();
        DataTable dtMarks = new DataTable();
        DataTable dtRolls = new DataTable();
        DataTable dtMarksStatus = new DataTable();
        DataTable dtMaxMarks = new DataTable();
        Int16 intTheoryMarks = 0;
        Int16 intLabMarks = 0;

        // msg is filled by reference but not read here. Tables are read by position: 0 subjects, 1
        // students, 2 maximum marks, 3 entered marks. With fewer than four tables, every table
        // stays empty.
        dsMarksData = objAdmin.GetInternalMarks(CourseId, BranchId, SemesterId, Section, ExamId, ref msg);
        if (dsMarksData != null)
        {
            if (dsMarksData.Tables.Count >= 4)
            {

                dtMarks = dsMarksData.Tables[0];  // Subjects
                dtRolls = dsMarksData.Tables[1];  // Students
                dtMarksStatus = dsMarksData.Tables[3];  // Marks Status
                dtMaxMarks = dsMarksData.Tables[2];
                // The theory and lab maxima come from the first row only and stay 0 when that
                // table has no rows.
                if (dtMaxMarks.Rows.Count > 0)
                {
                    intTheoryMarks = Convert.ToInt16(dtMaxMarks.Rows[0]["TheoryMarks"]);
                    intLabMarks = Convert.ToInt16(dtMaxMarks.Rows[0]["LabMarks"]);
                }
            }
        }


        // With no student rows, which also covers a null DataSet or too few tables, the result is
        // only the "Database error..." message.
        if (dtRolls.Rows.Count > 0)
        {
            // The already-sent banner, if any, goes above the table. ExamId is passed so the
            // status is looked up for this exam.
            sb.Append(SMSSendStatus(BranchId, SemesterId, Section, ExamId));

            if (dtMarksStatus.Rows.Count > 0)
            {

                DataRow[] dr = dtMarks.Select("SubjectType='T' or subjecttype='Z'");
                DataRow[] drLab = dtMarks.Select("SubjectType='L'");

                string branch = General.CollegeShortName;

                // The table's title carries the college short name, and the header row's title
                // carries the theory maximum, both kept as attributes in the returned markup.
                sb.Append("<table id='tblMarks' cellspacing='0' cellpadding='2'  class='popupTable' title='" + branch + "'>");
                sb.Append("<tr class='gvHeaderStyle' title='" + intTheoryMarks + "'><td>Sl.No</td><td><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblMarks',1,this)\"/></td>");
                sb.Append("<td align='left'>Roll.No</td><td align='left'>Student Name</td>");

                double maxmarks = 0;

                DataRow[] drv = null;
                foreach (DataRow d in dr)
                {
                    sb.Append("<td><span name='subjecttype'>" + d["ShortForm"].ToString() + "</span><span style='display:none'>T</span></td>");

                    drv = dtMarksStatus.Select("subjectid=" + d["subjectid"].ToString());
                    // Exam ids below 250 add the type's maximum only for subjects that have at
                    // least one entered-marks row; other ids add each subject's own intmaxmarks.
                    // Example below 250: three theory subjects with marks at 25 each, plus two
                    // labs at 50 of which one has marks, give 75 + 50 = 125.
                    if (ExamId < 250)
                    {
                        if (drv.Length > 0)
                        {
                            maxmarks += intTheoryMarks;
                        }
                    }
                    else
                    {
                        maxmarks += Convert.ToInt16(d["intmaxmarks"]);
                    }
                }

                foreach (DataRow dl in drLab)
                {

                    sb.Append("<td><span name='subjecttype'>" + dl["ShortForm"].ToString() + "</span><span style='display:none'>L</span></td>");
                    drv = dtMarksStatus.Select("subjectid=" + dl["subjectid"].ToString());
                    if (ExamId < 250)
                    {
                        if (drv.Length > 0)
                        {
                            maxmarks += intLabMarks;
                        }
                    }
                    else
                    {
                        maxmarks += Convert.ToInt16(dl["intmaxmarks"]);
                    }
                }


                // The Total heading shows the summed maximum, for example Total (Max:125).
                sb.Append("<td align='center'><span name='subjecttype'>Total<br/>(Max:" + maxmarks + ")</span></td>");
                sb.Append("<td align='center'><span name='subjecttype'>Pcntg</span></td>");
                sb.Append("</tr>");



                int marks = 0;

                int cnt = 1;
                string mobileNumber = "";
                string fathercell;
                foreach (DataRow de in dtRolls.Rows)
                {
                    // The father's number wins. The mother's is used only when the father's is
                    // null, and an empty string means no parent number.
                    mobileNumber = "";
                    fathercell = de["MobileNumber"].ToString();
                    if (de["FatherMobileNumber"] != DBNull.Value)
                    {
                        mobileNumber = de["FatherMobileNumber"].ToString();
                    }
                    if (mobileNumber == "" && de["MotherMobileNumber"] != DBNull.Value)
                    {
                        mobileNumber = de["MotherMobileNumber"].ToString();
                    }


                    marks = 0;

                    // Row checkboxes get ids chk_1, chk_2, ... in student order, and each takes
                    // the parent's number as its title.
                    sb.Append("<tr><td>" + cnt + "</td><td><input id='chk_" + cnt + "' type='checkbox' checked='checked' onclick=\"OnClickRowCheckBox('tblMarks',1)\" title='" + mobileNumber + "'/></td>");
                    sb.Append("<td align='left' title='" + fathercell + "'>" + HttpUtility.HtmlEncode(de["RollNo"].ToString()) + "</td><td align='left'>" + HttpUtility.HtmlEncode(de["StudentName"].ToString()) + "</td>");


                    double total = 0;
                    DataRow[] drMarks;

                    foreach (DataRow drSubject in dr)
                    {

                        // For each theory subject, the first marks row matching this roll number
                        // and subject decides the cell.
                        drMarks = dtMarksStatus.Select("RollNo='" + de["RollNo"].ToString() + "' And SubjectId=" + drSubject["SubjectId"].ToString());

                        marks = 0;
                        if (drMarks.Length > 0)
                        {
                            // A missing marks row or a null mark shows NC. A negative mark shows
                            // A, for absent. Only marks of 0 or more are shown as numbers and
                            // added to the total.
                            if (drMarks[0]["Marks"] != DBNull.Value)
                            {
                                marks = Convert.ToInt16(drMarks[0]["Marks"]);
                                if (marks >= 0)
                                {
                                    sb.Append("<td>" + marks + "</td>");
                                    total += marks;
                                }
                                else
                                {
                                    sb.Append("<td style='color:red;font-weight:bold'>A</td>");
                                }
                            }
                            else
                            {


                                sb.Append("<td>NC</td>");

                            }
                        }
                        else
                        {
                            sb.Append("<td>NC</td>");
                        }
                    }
                    foreach (DataRow drSubject in drLab)
                    {

                        drMarks = dtMarksStatus.Select("RollNo='" + de["RollNo"].ToString() + "' And SubjectId=" + drSubject["SubjectId"].ToString());
                        marks = 0;
                        if (drMarks.Length > 0)
                        {

                            if (drMarks[0]["Marks"] != DBNull.Value)
                            {
                                marks = Convert.ToInt16(drMarks[0]["Marks"]);
                                if (marks >= 0)
                                {
                                    sb.Append("<td>" + marks + "</td>");
                                    total += marks;
                                }
                                else
                                {
                                    // Lab absences show a plain A, unlike the bold red A used for
                                    // theory.
                                    sb.Append("<td>A</td>");
                                }
                            }
                            else
                            {


                                sb.Append("<td>NC</td>");

                            }
                        }
                        else
                        {
                            sb.Append("<td>NC</td>");
                        }
                    }
                    sb.Append("<td align='center'>" + total + "</td>");
                    sb.Append("<td align='center'>");
                    // The percentage is rounded up: 93 of 125 is 74.4, shown as 75%. The cell is
                    // left empty when maxmarks is 0, which avoids a division by zero.
                    if (maxmarks > 0)
                    {
                        sb.Append((Math.Ceiling(((total / maxmarks) * 100))).ToString() + "%");
                    }
                    sb.Append("</td>");
                    sb.Append("</tr>");

                    cnt++;
                }

                sb.Append("</table><br/>");
                sb.Append("<div style='float:left'><input type='button' value='Send SMS' class='buttonStyle' onclick='_onSendClick()'/></div>");

            }
            else
            {
                sb.Append("<span class='style24'>No marks entered...</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Database error...</span>");
        }
        return sb.ToString();



    }

    #endregion

    #region ATTENDANCE MONTHLY

    [AjaxMethod]
    public string ShowMonthlyAttendance(int CourseId, int BranchId,
        int SemesterId, int Section, string MonthNYear)
    {
        // Builds one month's attendance: for each batch, a heading row with classes held per
        // subject, then that batch's students with classes attended, a total and a percentage.
        StringBuilder sb = new StringBuilder();

        objAdmin = new CAPAdminDAL();

        int BatchCount = 0;
        // BatchCount comes back by reference and bounds the batch loop. More than five tables are
        // needed, read by position: 0 students with their BatchId, 1 per-subject held counts in
        // columns named by ShortForm, 2 attendance per student, 3 subjects, 4 lab periods per
        // batch, 5 student-specific held counts.
        DataSet ds = objAdmin.ShowMonthlyAttendance(CourseId, BranchId, SemesterId,
            Section, MonthNYear, ref BatchCount);

        if (ds != null)
        {
            if (ds.Tables.Count > 5)
            {
                DataTable dtBatchInfo = ds.Tables[0];
                DataTable dtSubjectNames = ds.Tables[1];
                DataTable dtAttendance = ds.Tables[2];
                DataTable dtSubjects = ds.Tables[3];
                DataTable dtSubInfo = ds.Tables[4];
                DataTable dtAbsents = ds.Tables[5];

                // An empty table 1 gives the "No attendance in this month/year" message instead of
                // a table.
                if (dtSubjectNames.Rows.Count > 0)
                {

                    sb.Append("<table cellspacing='0' cellpadding='2' id='tblAttendance' class='popupTable' border='1' title='" + General.CollegeShortName + "'>");
                    sb.Append("<tr class='gvHeaderStyle' ><td>Sl.No</td><td><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblAttendance',1,this)\"  /></td>");
                    sb.Append("<td align='left'>Roll.No</td><td style='width:20%' align='left'>Student Name</td>");

                    // Only the first row of table 1 is used, so each batch heading shows the same
                    // non-lab counts.
                    DataRow drTitle = dtSubjectNames.Rows[0];
                    // Every non-lab type gets a column, but only 'T' subjects count toward the
                    // totals below. Lab subjects ('L') follow in their own loop.
                    DataRow[] dr = dtSubjects.Select("SubjectType<>'L'");
                    DataRow[] drLab = dtSubjects.Select("SubjectType='L'");

                    string attCode = "";

                    //Table heading
                    foreach (DataRow rw in dr)
                    {
                        sb.Append("<td>" + rw["ShortForm"].ToString() + "</td>");

                    }
                    foreach (DataRow rw in drLab)
                    {
                        sb.Append("<td >" + rw["ShortForm"].ToString() + "</td>");

                    }
                    sb.Append("<td>Total</td><td>%</td>");
                    sb.Append("</tr>");



                    int cnt = 1, marks = 0, TotalClasses = 0, slno = 1;
                    double total = 0, studentTotal = 0;

                    DataRow[] drBatch;
                    //Dispaly Batchwise
                    for (cnt = 1; cnt <= BatchCount; cnt++)
                    {
                        // total is the batch's classes held: the 'T' counts from the first row of
                        // table 1, plus each lab's NoOfPeriods for this batch. Example: theory 30
                        // and 28, an 'O' subject at 10 and a lab at 12 give 70; the 'O' subject is
                        // shown but not added.
                        total = 0;
                        drBatch = dtBatchInfo.Select("BatchId=" + cnt);
                        if (drBatch.Length > 0)
                        {
                            sb.Append("<tr class='reportHeading1' title='B'><td colspan='3'>Batch-" + cnt +
                            "</td><td style='width:20%' align='left'></td>");

                            //Subject Attended Count
                            foreach (DataRow rw in dr)
                            {
                                attCode = rw["ShortForm"].ToString();

                                marks = 0;
                                // A null count for a subject shows and adds 0.
                                if (drTitle[attCode] != DBNull.Value)
                                {
                                    marks = Convert.ToInt16(drTitle[attCode]);
                                }
                                sb.Append("<td>" + marks + "</td>");
                                if (rw["SubjectType"].ToString() == "T")
                                {
                                    total += marks;
                                }
                            }
                            //Lab Subject Attended Count
                            foreach (DataRow rw in drLab)
                            {
                                marks = 0;
                                // A lab's periods come from the first table 4 row for this subject
                                // and batch, or 0 when there is none.
                                DataRow[] d = dtSubInfo.Select("SubjectId=" + rw["SubjectId"].ToString() +
                                    " And BatchId=" + cnt);
                                if (d.Length > 0)
                                {
                                    marks = Convert.ToInt16(d[0]["NoOfPeriods"]);
                                }

                                sb.Append("<td>" + marks + "</td>");
                                total += marks;
                            }
                            // Batch heading rows carry title 'B', which marks them apart from
                            // student rows in the markup.
                            sb.Append("<td>" + total + "</td><td>&nbsp;</td></tr>");

                            string mobileNumber;
                            string fathercell;
                            double ownClassesHeld;

                            //Roll Listing
                            foreach (DataRow rw in drBatch)
                            {
                                studentTotal = 0;
                                mobileNumber = "";
                                fathercell = rw["MobileNumber"].ToString();
                                if (rw["FatherMobileNumber"] != DBNull.Value)
                                {
                                    mobileNumber = rw["FatherMobileNumber"].ToString();
                                }
                                if (mobileNumber == "" && rw["MotherMobileNumber"] != DBNull.Value)
                                {
                                    mobileNumber = rw["MotherMobileNumber"].ToString();
                                }
                                int StudentId = Convert.ToInt32(rw["StudentId"]);

                                // Students with no attendance row are left out entirely and do not
                                // use up a serial number.
                                DataRow[] drt = dtAttendance.Select("StudentId=" + StudentId);
                                bool hasOwnClassesHeld = false;
                                ownClassesHeld = 0;

                                if (drt.Length > 0)
                                {
                                    // Table 5 rows that match this student and the attendance
                                    // row's SerialNo (stored as RefNo) give student-specific held
                                    // counts per subject, keyed by subject ShortForm in the
                                    // Subject column.
                                    DataRow[] dRow = dtAbsents.Select("StudentId=" + StudentId + " And RefNo=" + drt[0]["SerialNo"].ToString());

                                    hasOwnClassesHeld = (dRow.Length > 0);

                                    sb.Append("<tr>");
                                    sb.Append("<td>" + slno + "</td>");
                                    sb.Append("<td><input type='checkbox' checked='checked' title='" + mobileNumber + "' onclick=\"OnClickRowCheckBox('tblAttendance',1)\" id='chk_" + slno + "'/></td>");

                                    sb.Append("<td align='left' title='" + fathercell + "'>" + HttpUtility.HtmlEncode(rw["RollNo"].ToString()) + "</td>");
                                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(rw["StudentName"].ToString()) + "</td>");

                                    foreach (DataRow r in dr)
                                    {
                                        marks = 0;
                                        attCode = r["ShortForm"].ToString();
                                        if (drt[0][attCode] != DBNull.Value)
                                        {
                                            marks = Convert.ToInt16(drt[0][attCode]);
                                        }
                                        // For a subject listed in those rows, the cell reads
                                        // attended/held and the held count joins ownClassesHeld.
                                        // Other subjects show only the attended count and add
                                        // nothing to ownClassesHeld.
                                        if (hasOwnClassesHeld && Array.Exists(dRow, da => attCode == da["Subject"].ToString()))
                                        {
                                            foreach (DataRow da in dRow)
                                            {
                                                if (attCode == da["Subject"].ToString())
                                                {
                                                    TotalClasses = Convert.ToInt16(da["ClassesHeld"]);
                                                    sb.Append("<td>" + marks + "/" + TotalClasses.ToString() + "</td>");
                                                    ownClassesHeld += TotalClasses;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            sb.Append("<td>" + marks + "</td>");
                                        }
                                        // Attended counts enter studentTotal only for 'T' subjects
                                        // here, while every lab adds below, matching how the batch
                                        // total was built.
                                        if (r["SubjectType"].ToString() == "T")
                                        {
                                            studentTotal += marks;
                                        }
                                    }
                                    foreach (DataRow r in drLab)
                                    {
                                        marks = 0;
                                        attCode = r["ShortForm"].ToString();
                                        if (drt[0][attCode] != DBNull.Value)
                                        {
                                            marks = Convert.ToInt16(drt[0][attCode]);
                                        }
                                        if (hasOwnClassesHeld && Array.Exists(dRow, da => attCode == da["Subject"].ToString()))
                                        {
                                            foreach (DataRow da in dRow)
                                            {
                                                if (attCode == da["Subject"].ToString())
                                                {
                                                    TotalClasses = Convert.ToInt16(da["ClassesHeld"]);
                                                    sb.Append("<td>" + marks + "/" + TotalClasses.ToString() + "</td>");
                                                    ownClassesHeld += TotalClasses;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            sb.Append("<td>" + marks + "</td>");
                                        }
                                        studentTotal += marks;
                                    }

                                    // The total cell shows studentTotal alone, or
                                    // studentTotal/ownClassesHeld when the student has own counts.
                                    if (!hasOwnClassesHeld)
                                    {
                                        sb.Append("<td>" + studentTotal + "</td>");
                                    }
                                    else
                                    {

                                        sb.Append("<td>" + studentTotal.ToString() + "/" + ownClassesHeld.ToString() + "</td>");
                                    }


                                    // Without own counts, the percentage is studentTotal over the
                                    // batch total; for example, 56 of 70 gives "80.00". With own
                                    // counts, it is over ownClassesHeld instead. A zero
                                    // denominator gives 0, which "#.00" prints as ".00".
                                    double perc = 0;
                                    if (!hasOwnClassesHeld)
                                    {
                                        perc = total > 0 ? (studentTotal / total) * 100 : 0;
                                    }
                                    else
                                    {
                                        perc = ownClassesHeld > 0 ? (studentTotal / ownClassesHeld) * 100 : 0;
                                    }
                                    sb.Append("<td>" + perc.ToString("#.00") + "</td>");


                                    sb.Append("</tr>");

                                    // slno counts only the students shown and carries on across
                                    // batches, so serial numbers and chk_ ids are continuous
                                    // through the table.
                                    slno++;
                                }
                            }
                        }
                    }
                    sb.Append("</table></div>");
                    sb.Append("<br/><input type='button' value='Send SMS' class='buttonStyle' onclick='_onSendClick()'>");
                }
                else
                {
                    sb.Append("<span class='style24'>No attendance in this month/year</span>");
                }
            }
            else
            {
                sb.Append("<span class='style24'>Sorry, database error !</span>");

            }
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return sb.ToString();
    }

    #endregion

    #region SHOW ATTENDANCE
    //For TillNow Attendance
    [AjaxMethod]
    public string ShowAllAttendance(int CourseId, int BranchId,
        int SemesterId, int Section, string MonthNYear)
    {
        // Follows the monthly layout, but held and attended counts are summed over all rows the
        // DAL returns rather than taken from one row. Student-specific held counts are merged with
        // the general counts for the remaining rows.
        StringBuilder sb = new StringBuilder();

        objAdmin = new CAPAdminDAL();

        int BatchCount = 0;
        DataSet ds = objAdmin.ShowMonthlyAttendance(CourseId, BranchId, SemesterId,
            Section, MonthNYear, ref BatchCount);

        if (ds != null)
        {
            if (ds.Tables.Count > 5)
            {
                DataTable dtBatchInfo = ds.Tables[0];
                DataTable dtSubjectNames = ds.Tables[1];
                DataTable dtAttendance = ds.Tables[2];
                DataTable dtSubjects = ds.Tables[3];
                DataTable dtSubInfo = ds.Tables[4];
                DataTable dtAbsents = ds.Tables[5];

                if (dtSubjectNames.Rows.Count > 0)
                {

                    sb.Append("<table width='95%' cellspacing='1' border='1' class='popupTable' id='tblAttendance' title='" + General.CollegeShortName + "'>");
                    sb.Append("<tr><td>Sl.No</td><td><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblAttendance',1,this)\"/></td><td align='left'>Roll.No</td><td align='left'>Student Name</td>");

                    // Only 'T' and 'O' non-lab subjects get columns here. As in the monthly view,
                    // only 'T' attended counts enter the totals.
                    DataRow[] dr = dtSubjects.Select("SubjectType='T' Or SubjectType='O'");
                    DataRow[] drLab = dtSubjects.Select("SubjectType='L'");

                    string attCode = "";

                    //Table heading
                    foreach (DataRow rw in dr)
                    {
                        sb.Append("<td>" + rw["ShortForm"].ToString() + "</td>");

                    }
                    foreach (DataRow rw in drLab)
                    {
                        sb.Append("<td>" + rw["ShortForm"].ToString() + "</td>");

                    }
                    sb.Append("<td>Total</td><td>%</td>");
                    sb.Append("</tr>");



                    int cnt = 1, marks = 0, slno = 1;
                    double total = 0, studentTotal = 0;

                    DataRow[] drBatch;
                    //Dispaly Batchwise
                    for (cnt = 1; cnt <= BatchCount; cnt++)
                    {
                        total = 0;
                        drBatch = dtBatchInfo.Select("BatchId=" + cnt);
                        if (drBatch.Length > 0)
                        {
                            sb.Append("<tr title='B'><td colspan='3'>Batch-" + cnt +
                            "</td><td align='left'></td>");

                            //Subject Attended Count
                            foreach (DataRow rw in dr)
                            {
                                attCode = rw["ShortForm"].ToString();

                                marks = 0;
                                // A subject's classes held is the sum of its ShortForm column over
                                // all rows of table 1. A null sum, as for no rows, leaves 0.
                                object c = dtSubjectNames.Compute("Sum([" + attCode + "])", "");
                                if (c != null && c != DBNull.Value)
                                {
                                    marks = Convert.ToInt16(c);
                                }
                                sb.Append("<td>" + marks + "</td>");
                                if (rw["SubjectType"].ToString() == "T")
                                {
                                    total += marks;
                                }

                            }
                            //Lab Subject Attended Count
                            foreach (DataRow rw in drLab)
                            {
                                marks = 0;
                                // A lab's held count sums NoOfPeriods over the table 4 rows for
                                // this subject and batch.
                                object c = dtSubInfo.Compute("Sum(NoOfPeriods)",
                                    "SubjectId=" + rw["SubjectId"].ToString()
                                    + " And BatchId=" + cnt);
                                if (c != null && c != DBNull.Value)
                                {
                                    marks = Convert.ToInt16(c);
                                }
                                sb.Append("<td>" + marks + "</td>");
                                total += marks;
                            }
                            sb.Append("<td>" + total + "</td><td>&nbsp;</td></tr>");





                            DataRow[] drt;

                            // The distinct StudentId/RefNo pairs from table 5 show which
                            // attendance rows carry student-specific held counts.
                            string[] cols = { "StudentId", "RefNo" };
                            DataTable dtcols = dtAbsents.DefaultView.ToTable(true, cols);

                            //Roll Listing
                            string mobileNumber;
                            string fathercell;
                            int StudentId = 0;

                            DataRow[] drColumns, drMonth;
                            foreach (DataRow rw in drBatch)
                            {
                                studentTotal = 0;
                                mobileNumber = "";
                                fathercell = rw["MobileNumber"].ToString();
                                if (rw["FatherMobileNumber"] != DBNull.Value)
                                {
                                    mobileNumber = rw["FatherMobileNumber"].ToString();
                                }
                                if (mobileNumber == "" && rw["MotherMobileNumber"] != DBNull.Value)
                                {
                                    mobileNumber = rw["MotherMobileNumber"].ToString();
                                }
                                StudentId = Convert.ToInt32(rw["StudentId"]);

                                // Students with no attendance rows are skipped and take no serial
                                // number.
                                drt = dtAttendance.Select("StudentId=" + StudentId);
                                bool hasOwnClassesHeld = false;
                                double ownClassesHeld = 0;
                                if (drt.Length > 0)
                                {
                                    drColumns = dtcols.Select("StudentId=" + StudentId);
                                    StringBuilder sbcols = new StringBuilder();
                                    StringBuilder sbMonthNYear = new StringBuilder();
                                    // For a student with such pairs, two filters are built. sbcols
                                    // leaves those SerialNos out of table 1; for example, RefNos 5
                                    // and 7 give "SerialNo<>0 And SerialNo<>5 And SerialNo<>7".
                                    // sbMonthNYear leaves the matching rows' MonthNYear text out
                                    // of this batch's lab periods through Held<>'...' clauses.
                                    sbcols.Append("SerialNo<>0");
                                    sbMonthNYear.Append("BatchId=" + cnt);
                                    foreach (DataRow r in drColumns)
                                    {
                                        sbcols.Append(" And SerialNo<>" + r["RefNo"].ToString());
                                        drMonth = dtSubjectNames.Select("SerialNo=" + r["RefNo"].ToString());
                                        // Each RefNo must appear as a SerialNo in table 1, because
                                        // its first match supplies the month text.
                                        string mon = (drMonth[0]["MonthNYear"].ToString());

                                        sbMonthNYear.Append(" And (Held<>'" + mon + "')");
                                    }
                                    hasOwnClassesHeld = (drColumns.Length > 0);
                                    sb.Append("<tr>");

                                    sb.Append("<td>" + slno + "</td><td><input type='checkbox' checked='checked' onclick=\"OnClickRowCheckBox('tblAttendance',1)\" id='chk_" + slno + "' title='" + mobileNumber + "'/></td>");
                                    sb.Append("<td align='left' title='" + fathercell + "'>" + HttpUtility.HtmlEncode(rw["RollNo"].ToString()) + "</td>");

                                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(rw["StudentName"].ToString()) + "</td>");

                                    foreach (DataRow r in dr)
                                    {
                                        marks = 0;
                                        attCode = r["ShortForm"].ToString();
                                        // The attended count is summed over all of the student's
                                        // attendance rows.
                                        object c = dtAttendance.Compute("Sum([" + attCode + "])", "StudentId=" + StudentId);
                                        if (c != null && c != DBNull.Value)
                                        {
                                            marks = Convert.ToInt16(c);
                                        }
                                        // With own counts, held is the general count from the
                                        // other rows plus the student's own ClassesHeld for the
                                        // subject. For example, 40 plus 12 gives 52, shown as
                                        // 45/52. This applies to every listed subject once the
                                        // student has any pair, even one without an own row.
                                        if (hasOwnClassesHeld)
                                        {
                                            int classesHeld = 0;
                                            c = dtSubjectNames.Compute("Sum([" + attCode + "])", sbcols.ToString());
                                            if (c != null && c != DBNull.Value)
                                            {
                                                classesHeld = Convert.ToInt16(c);
                                            }

                                            c = dtAbsents.Compute("Sum(ClassesHeld)", "StudentId=" + StudentId + "  And Subject='" + attCode + "'");
                                            if (c != null && c != DBNull.Value)
                                            {

                                                classesHeld += Convert.ToInt16(c);
                                            }
                                            sb.Append("<td>" + marks + "/" + classesHeld.ToString() + "</td>");
                                            ownClassesHeld += classesHeld;
                                        }
                                        else
                                        {
                                            sb.Append("<td>" + marks + "</td>");
                                        }

                                        if (r["SubjectType"].ToString() == "T")
                                        {
                                            studentTotal += marks;
                                        }
                                    }
                                    foreach (DataRow r in drLab)
                                    {
                                        marks = 0;
                                        attCode = r["ShortForm"].ToString();
                                        object c = dtAttendance.Compute("Sum([" + attCode + "])", "StudentId=" + StudentId);
                                        if (c != null && c != DBNull.Value)
                                        {
                                            marks = Convert.ToInt16(c);
                                        }
                                        if (hasOwnClassesHeld)
                                        {
                                            int classesHeld = 0;
                                            // A lab's general held count is limited to this batch
                                            // and to the months not covered by the student's own
                                            // counts.
                                            c = dtSubInfo.Compute("Sum(NoOfPeriods)", sbMonthNYear.ToString() +
                                                " And SubjectId=" + r["SubjectId"].ToString());
                                            if (c != null && c != DBNull.Value)
                                            {
                                                classesHeld = Convert.ToInt16(c);
                                            }
                                            c = dtAbsents.Compute("Sum(ClassesHeld)", "StudentId=" + StudentId +
                                                " And Subject='" + r["ShortForm"].ToString() + "'");
                                            if (c != null && c != DBNull.Value)
                                            {
                                                classesHeld += Convert.ToInt16(c);
                                            }
                                            sb.Append("<td>" + marks + "/" + classesHeld.ToString() + "</td>");
                                            ownClassesHeld += classesHeld;
                                        }
                                        else
                                        {
                                            sb.Append("<td>" + marks + "</td>");
                                        }
                                        studentTotal += marks;
                                    }
                                    if (!hasOwnClassesHeld)
                                    {
                                        sb.Append("<td>" + studentTotal + "</td>");
                                    }
                                    else
                                    {

                                        sb.Append("<td>" + studentTotal.ToString() + "/" + ownClassesHeld.ToString() + "</td>");
                                    }


                                    // The percentage follows the same rule as the monthly view:
                                    // over the batch total without own counts, over ownClassesHeld
                                    // with them, and 0 when the denominator is 0.
                                    double perc = 0;
                                    if (!hasOwnClassesHeld)
                                    {
                                        perc = total > 0 ? (studentTotal / total) * 100 : 0;
                                    }
                                    else
                                    {
                                        perc = ownClassesHeld > 0 ? (studentTotal / ownClassesHeld) * 100 : 0;
                                    }
                                    sb.Append("<td>" + perc.ToString("#.00") + "</td>");

                                    sb.Append("</tr>");

                                    slno++;
                                }
                            }
                        }
                    }
                    sb.Append("</table></div>");
                    sb.Append("<br/><input type='button' class='buttonStyle' value='Send SMS' onclick='_onSendClick()' />");
                }
                else
                {
                    sb.Append("<span class='style24'>No attendance in this month/year</span>");
                }
            }
            else
            {
                sb.Append("<span class='style24'>Sorry, database error !</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        }
        return sb.ToString();
    }
    #endregion



    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string SendSMS(string[] arrRollNo, string[] arrMobileNo, string[] arrMessage,
        string sendTo, string[] arrStudentMobile, string[] arrStudentMessage,
        string smsFor, int branchId, int semesterId, int sectionId, int examId)
    {
        // sendTo "P" sends to parents, "S" to students and "B" to both. Any other value sends
        // nothing but still logs. The result is the parent reply, then "~", then the student
        // reply, so "S" gives "~" followed by the student reply.
        StringBuilder sb = new StringBuilder();
        SMSProcess sms = new SMSProcess();

        string d = "";
        if (sendTo == "B" || sendTo == "P")
        {
            d = sms.SendSMSByInternet(arrMobileNo, arrRollNo, arrMessage);
        }
        sb.Append(d + "~");

        if (sendTo == "B" || sendTo == "S")
        {
            d = sms.SendSMSByInternet(arrStudentMobile, arrRollNo, arrStudentMessage);
            sb.Append(d);
        }

        objAdmin = new CAPAdminDAL();

        int empId = 0;
        // The Read session requirement on the attribute is what makes Session available here.
        // Without a UserId, the log records employee 0.
        if (HttpContext.Current.Session["UserId"] != null)
        {
            empId = (int)HttpContext.Current.Session["UserId"];
        }
        // char.Parse needs smsFor to be exactly one character and throws otherwise. A non-empty
        // log result is appended after a "-".
        d = objAdmin.SaveSMSLog_AttendanceMarks(char.Parse(smsFor), branchId, semesterId, sectionId, examId, empId, string.Empty);
        if (d != "")
        {
            sb.Append("-" + d);
        }
        return sb.ToString();
    }

    #region EXTERNAL MARKS
    [AjaxMethod]
    public string ShowExternalMarks_Old(int courseId, int branchId, int semesterId,
        int marksSemester, int section)
    {
        // Renders external marks from CAPOldData's pivoted layout. A null DataSet, no tables or an
        // empty pivot table give an empty string.
        StringBuilder sb = new StringBuilder();

        CAPOldData objData = new CAPOldData();

        // Arguments are passed in the same order as CAPAdminDAL.GetExternalMarks, with
        // marksSemester before semesterId. Tables: 0 students, 1 pivoted marks, 2 per-student
        // values checked for the result.
        DataSet ds = objData.GetExternalMarks(courseId, branchId, marksSemester, semesterId, section, 0);

        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                DataTable dtStudents = ds.Tables[0];
                DataTable dtMarksPivot = ds.Tables[1];
                DataTable dtMarks = ds.Tables[2];

                if (dtMarksPivot.Rows.Count > 0)
                {
                    // Columns from index 2 onward are subjects; the first two are skipped. A
                    // heading shows the column name up to its first underscore, so "ABC_3" shows
                    // "ABC".
                    int cnt = dtMarksPivot.Columns.Count;

                    sb.Append(SMSSendStatus(branchId, semesterId, section, 1));
                    sb.Append("<div  style='width:1000px;overflow-x:scroll'>");

                    sb.Append("<table  cellspacing='1' cellpadding='1' class='popupTable' border='1' id='tblExtMarks' title='" + General.CollegeShortName + "'>");

                    double maxMarks;
                    maxMarks = 0;

                    sb.Append("<tr class='gvHeaderStyle'><td >Sl.No</td><td><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblExtMarks',1,this)\"/></td>");
                    sb.Append("<td  align='left'>Roll.No</td><td align='left'>Student Name</td>");
                    for (int i = 2; i < cnt; i++)
                    {
                        string heading = dtMarksPivot.Columns[i].ColumnName;
                        string[] split = heading.Split('_');
                        sb.Append("<td>" + split[0] + "</td>");
                    }

                    sb.Append("<td>Total<br/>[ " + maxMarks + " ]</td><td>%</td><td>Result</td></tr>");

                    int j = 1;
                    string mobileNumber;
                    string fathercell;

                    foreach (DataRow r in dtStudents.Rows)
                    {
                        mobileNumber = "";
                        fathercell = r["MobileNumber"].ToString();
                        if (r["FatherMobileNumber"] != DBNull.Value)
                        {
                            mobileNumber = r["FatherMobileNumber"].ToString();
                        }
                        if (mobileNumber == "" && r["MotherMobileNumber"] != DBNull.Value)
                        {
                            mobileNumber = r["MotherMobileNumber"].ToString();
                        }


                        sb.Append("<tr><td>" + j + "</td>");
                        sb.Append("<td><input type='checkbox' id='chk_" + j + "' checked='checked' onclick=\"OnClickRowCheckBox('tblExtMarks',1)\" title='" + mobileNumber + "'/></td>");
                        sb.Append("<td align='left' title='" + fathercell + "'>" + HttpUtility.HtmlEncode(r["RollNo"].ToString()) + "</td><td align='left'>" + HttpUtility.HtmlEncode(r["StudentName"].ToString()) + "</td>");
                        // The student's pivot rows are ordered by ExamType. The first row supplies
                        // each subject's main mark, and a second row, if present, is added to it.
                        DataRow[] drStudent = dtMarksPivot.Select("StudentId=" + r["StudentId"].ToString(), "ExamType");
                        DataRow[] drMarks = dtMarks.Select("StudentId=" + r["StudentId"].ToString());
                        if (drStudent.Length > 0)
                        {
                            int total, ciatotal;
                            total = 0;
                            ciatotal = 0;
                            bool pass = true;

                            for (int m = 2; m < cnt; m++)
                            {
                                int subjectMarks;
                                subjectMarks = 0;

                                string mark = "0", ciaMark = "0";
                                bool absent = false;
                                bool result = true;

                                string cia = "0";

                                // A null main mark shows NA. "-1" shows A. Other numeric text is
                                // added to both the subject and overall totals, and "0" shows 0.
                                if (drStudent[0][m] != DBNull.Value)
                                {
                                    mark = drStudent[0][m].ToString();
                                }
                                else
                                {
                                    result = false;
                                }
                                if (mark != "0")
                                {
                                    if (mark == "-1")
                                    {
                                        absent = true;
                                    }
                                    else
                                    {
                                        if (General.IsNumber(mark))
                                        {
                                            subjectMarks = Convert.ToInt16(mark);
                                            total += Convert.ToInt16(mark);
                                        }
                                    }
                                }
                                if (drStudent.Length > 1)
                                {

                                    if (drStudent[1][m] != DBNull.Value)
                                    {
                                        ciaMark = drStudent[1][m].ToString();
                                    }
                                    if (ciaMark != "0" && General.IsNumber(ciaMark))
                                    {
                                        subjectMarks += Convert.ToInt16(ciaMark);
                                        total += Convert.ToInt16(ciaMark);

                                    }
                                }
                                // A table 2 value that is empty or "0" for any subject makes the
                                // student's result Fail.
                                cia = drMarks[0][m].ToString();
                                if (General.IsNumber(cia))
                                {
                                    ciatotal += Convert.ToInt16(cia.Trim());
                                }
                                if (cia == "" || cia == "0")
                                {
                                    pass = false;
                                }

                                if (result)
                                {
                                    sb.Append("<td align='center'>" + ((absent) ? "A" : subjectMarks.ToString()) + "</td>");
                                }
                                else
                                {
                                    sb.Append("<td align='center'>NA</td>");
                                }
                            }

                            double percen = 0;
                            if (maxMarks > 0)
                            {
                                percen = (total / maxMarks) * 100;
                            }

                            sb.Append("<td>" + total + "</td>");
                            sb.Append("<td>" + percen.ToString("#.00") + "</td>");

                            sb.Append("<td>" + ((pass) ? "Pass" : "Fail") + "</td>");
                        }
                        else
                        {
                            // Students without pivot rows get cnt + 1 blank cells: cnt - 2 subject
                            // cells plus total, percentage and result. For example, cnt = 7 runs m
                            // from 2 to 9, which is eight cells.
                            for (int m = 2; m < cnt + 3; m++)
                            {
                                sb.Append("<td align='left'>&nbsp;</td>");
                            }
                        }

                        j++;
                        sb.Append("</tr>");
                    }
                    sb.Append("</table></div><br/>");
                    sb.Append("<input type='button' value='Send SMS' class='buttonStyle' onclick=\"_onSendClick()\"/>&nbsp;");

                }
            }
        }


        return sb.ToString();
    }


    [AjaxMethod]
    public string ShowExternalMarks(int courseId, int branchId, int semesterId, int marksSemester, int section)
    {
        // Renders external marks for either exam system. 'M' shows marks per subject with a total
        // and a percentage; any other value shows grades with an SGPA.
        StringBuilder sb = new StringBuilder();

        objAdmin = new CAPAdminDAL();

        DataSet ds = objAdmin.GetExternalMarks(courseId, branchId, marksSemester, semesterId, section, 0);
        DataRow[] dr;
        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                DataTable dtStudents = ds.Tables[0];
                DataTable dtMarksSubject = ds.Tables[1];
                DataTable dtSubjects = ds.Tables[2];
                // Tables used: 0 students, 1 one row per student and subject, 2 subject names, 4
                // the exam system. The exam system defaults to 'M' when table 4 is empty or its
                // value is null.
                DataTable dtSystem = ds.Tables[4];

                if (dtMarksSubject.Rows.Count > 0)
                {

                    char ExamSystem = 'M';
                    if (dtSystem.Rows.Count > 0)
                    {
                        ExamSystem = (dtSystem.Rows[0]["examsystem"] != DBNull.Value ? Convert.ToChar(dtSystem.Rows[0]["examsystem"]) : 'M');
                    }

                    DataView dv = dtMarksSubject.DefaultView;
                    // Columns are the distinct SubjectIds found in the marks, in first-seen order.
                    // A subject missing from table 2 is headed "-".
                    DataTable dtColumns = dv.ToTable(true, "SubjectId");



                    sb.Append(SMSSendStatus(branchId, semesterId, section, 1));
                    sb.Append("<div  style='width:800px;overflow-x:scroll'>");

                    // The exam system is written into the table's name attribute.
                    sb.Append("<table  cellspacing='0' cellpadding='2' class='popupTable' name='" + ExamSystem + "' id='tblExtMarks' title='" + General.CollegeShortName + "'>");

                    double maxMarks;
                    maxMarks = 0;

                    int intTotal = 0;
                    dr = null;


                    //Heading

                    sb.Append("<tr class='gvHeaderStyle'>");
                    sb.Append("<td >Sl.No</td>");
                    sb.Append("<td><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblExtMarks',1,this)\"/></td>");
                    sb.Append("<td  align='left'>Roll.No</td>");
                    sb.Append("<td align='left'>Student Name</td>");

                    foreach (DataRow d in dtColumns.Rows)
                    {
                        dr = dtSubjects.Select("SubjectId=" + d["SubjectId"].ToString());
                        if (dr.Length > 0)
                        {
                            sb.Append("<td>" + dr[0]["ShortForm"].ToString() + "</td>");
                        }
                        else
                        {
                            sb.Append("<td>-</td>");
                        }

                    }

                    // Marks mode has Total and % headings; grade mode has a single SGPA heading.
                    // Each student row below writes the matching number of cells.
                    if (ExamSystem == 'M')
                    {
                        sb.Append("<td>Total</td><td>%</td>");
                    }
                    else
                    {
                        sb.Append("<td>SGPA</td>");
                    }
                    sb.Append("<td>Result</td>");
                    sb.Append("</tr>");

                    int j = 1;
                    string mobileNumber;
                    string fathercell;

                    object oc;

                    foreach (DataRow r in dtStudents.Rows)
                    {
                        maxMarks = 0;
                        // Each student's maximum is the sum of totalmaxmarks over their rows for
                        // marksSemester. With no rows, it stays 0.
                        oc = dtMarksSubject.Compute("sum(totalmaxmarks)", "studentid=" + r["studentid"].ToString() + " and semesterid=" + marksSemester);
                        if (oc != null && oc != DBNull.Value)
                        {
                            maxMarks = Convert.ToDouble(oc);
                        }

                        mobileNumber = "";
                        fathercell = r["MobileNumber"].ToString();
                        if (r["FatherMobileNumber"] != DBNull.Value)
                        {
                            mobileNumber = r["FatherMobileNumber"].ToString();
                        }
                        if (mobileNumber == "" && r["MotherMobileNumber"] != DBNull.Value)
                        {
                            mobileNumber = r["MotherMobileNumber"].ToString();
                        }

                        sb.Append("<tr><td>" + j + "</td>");
                        sb.Append("<td><input type='checkbox' id='chk_" + j + "' checked='checked' onclick=\"OnClickRowCheckBox('tblExtMarks',1)\" title='" + mobileNumber + "'/></td>");
                        sb.Append("<td align='left' title='" + fathercell + "'>" + HttpUtility.HtmlEncode(r["RollNo"].ToString()) + "</td><td align='left'>" + HttpUtility.HtmlEncode(r["StudentName"].ToString()) + "</td>");


                        double studenttotal;
                        double dblCredits;
                        char chrResult;
                        studenttotal = 0;
                        dblCredits = 0;
                        chrResult = '-';

                        double total = 0;
                        double subjectCredits = 0;
                        string strGrade;
                        foreach (DataRow d in dtColumns.Rows)
                        {
                            dr = dtMarksSubject.Select("StudentId=" + r["StudentId"].ToString() + " And SubjectId=" + d["SubjectId"].ToString());

                            if (dr.Length > 0)
                            {
                                // chrResult starts at '-', meaning no subject data. It becomes 'P'
                                // at the first subject with data, and once it is 'F' it stays 'F'.
                                if (chrResult != 'F')
                                {
                                    chrResult = 'P';
                                }
                                if (ExamSystem == 'M')
                                {

                                    intTotal = 0;
                                    // A null EMarks counts as 0. A negative EMarks shows a red A
                                    // and adds nothing; otherwise the Total column is shown and
                                    // added. Zero Credits colours the cell red and fails the
                                    // student.
                                    if (dr[0]["EMarks"] != DBNull.Value)
                                    {
                                        intTotal = Convert.ToInt16(dr[0]["EMarks"]);
                                    }
                                    dblCredits = 0;
                                    if (dr[0]["Credits"] != DBNull.Value)
                                    {
                                        dblCredits = Convert.ToDouble(dr[0]["Credits"]);
                                        if (dblCredits == 0)
                                        {
                                            chrResult = 'F';
                                        }
                                    }
                                    if (intTotal >= 0)
                                    {
                                        intTotal = Convert.ToInt16(dr[0]["Total"]);
                                        studenttotal += intTotal;
                                        sb.Append("<td align='center' " + ((dblCredits == 0) ? "style='color:Red'" : "") + ">" + intTotal + "</td>");
                                    }
                                    else
                                    {
                                        sb.Append("<td align='center' style='color:Red' >A</td>");
                                    }

                                    total += dblCredits;
                                }
                                else
                                {
                                    // Grade mode shows the upper-cased grade, red when result is
                                    // "F". It sums finalgradepoints and subjectcredits for the
                                    // SGPA.
                                    strGrade = dr[0]["grade"].ToString().ToUpper();
                                    sb.Append("<td align='center' " + ((dr[0]["result"].ToString().ToUpper() == "F") ? "style='color:Red'" : string.Empty) + " >" + strGrade + "</td>");
                                    if (dr[0]["result"].ToString().ToUpper() == "F")
                                    {
                                        chrResult = 'F';
                                    }
                                    studenttotal += Convert.ToDouble(dr[0]["finalgradepoints"]);
                                    subjectCredits += Convert.ToDouble(dr[0]["subjectcredits"]);
                                }

                            }
                            else
                            {
                                // A subject with no row for this student shows NA and leaves
                                // chrResult unchanged.
                                sb.Append("<td align='center'>NA</td>");
                            }
                        }
                        double percen;

                        // -1 means no value and prints as an empty cell. The SGPA is points over
                        // credits; for example, 180 over 22 gives "8.18". It stays -1 when the
                        // points total is 0.
                        percen = -1;

                        if (ExamSystem == 'M')
                        {
                            if (maxMarks > 0)
                            {
                                percen = (studenttotal / maxMarks) * 100;
                            }
                            // Marks mode adds a total/max cell, such as 420/600, before the
                            // percentage so the row matches its two headings.
                            sb.Append("<td>" + studenttotal.ToString() + "/" + maxMarks.ToString() + "</td>");
                        }
                        else
                        {
                            if (studenttotal > 0)
                            {
                                percen = (studenttotal / subjectCredits);
                            }
                        }

                        sb.Append("<td>" + ((percen >= 0) ? percen.ToString("#.00") : "") + "</td>");

                        // A '-' result, meaning no subject had data, prints "-"; otherwise Pass,
                        // or Fail in red.
                        if (chrResult != '-')
                        {
                            if (chrResult == 'P')
                            {
                                sb.Append("<td>Pass</td>");
                            }
                            else
                            {
                                sb.Append("<td style='color:Red'>Fail</td>");
                            }
                        }
                        else
                        {
                            sb.Append("<td>-</td>");
                        }

                        j++;
                        sb.Append("</tr>");
                    }
                    sb.Append("</table></div><br/>");
                    sb.Append("<input type='button' value='Send SMS' class='buttonStyle' onclick=\"_onSendClick()\"/>&nbsp;");

                }
            }
        }


        return sb.ToString();
    }
    #endregion


    [AjaxMethod]
    public string ShowAttendanceNew(int courseId, int branchId,
        int semesterId, int section, string fromDate, string toDate,
        string searchOperator, string searchPercent, bool excludeothersubjects,
        bool onlyhostelers)
    {
        // Renders attendance between two dates, with optional student-specific held counts,
        // exclusion of 'O' subjects, a hostel filter and a percentage filter.
        StringBuilder sb = new StringBuilder();

        objAdmin = new CAPAdminDAL();
        DataSet ds = null;

        General objgen = new General();
        // CreateDates turns the two input dates into the pair passed to GetClassAttendance as the
        // range.
        string[] arrDates = objgen.CreateDates(fromDate, toDate);

        ds = objAdmin.GetClassAttendance(courseId, branchId, semesterId, section, arrDates[0], arrDates[1]);

        if (ds != null)
        {
            if (ds.Tables.Count >= 4)
            {
                // Tables by position: 0 subjects, 1 held counts per subject and batch, 2 held
                // counts per student and subject, 3 students, 4 attended counts, 6 elective
                // enrolments.
                DataTable dtSubjects = ds.Tables[0];
                DataTable dtHeld = ds.Tables[1];
                DataTable dtOwnHeld = ds.Tables[2];
                DataTable dtStudents = ds.Tables[3];
                DataTable dtAttended = ds.Tables[4];
                DataTable dtElective = ds.Tables[6];


                if (dtStudents.Rows.Count > 0)
                {

                    DataView dv = dtStudents.DefaultView;
                    // Batches are the distinct BatchIds of the students, in the order they first
                    // appear.
                    DataTable dtBatches = dv.ToTable(true, "BatchId");

                    DataRow[] dr = null;
                    // Excluding drops 'O' subjects. Otherwise, every subject with a non-empty type
                    // is shown.
                    if (excludeothersubjects)
                    {
                        dr = dtSubjects.Select("subjecttype<>'O'");
                    }
                    else
                    {
                        dr = dtSubjects.Select("subjecttype<>''");
                    }
                    sb.Append("<center><div style='width:1000px;overflow-x:scroll'  >");

                    sb.Append("<table width='95%' id='tblAttendance' class='popupTable' cellspacing='0' cellpadding='2'>");
                    sb.Append("<tr class='gvHeaderStyle'>");
                    sb.Append("<td>Sl.No</td>");
                    sb.Append("<td><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblAttendance',1,this)\"/></td>");
                    sb.Append("<td align='left'>Roll.No</td>");
                    sb.Append("<td align='left'>Student Name</td>");

                    foreach (DataRow d in dr)
                    {
                        sb.Append("<td>" + d["ShortName"].ToString() + "</td>");
                    }

                    sb.Append("<td>TOTAL</td><td>%</td>");
                    sb.Append("</tr>");



                    int cnt = 1;
                    int totmarks = 0;

                    string mobileNumber;
                    string fathercell;

                    //Dispaly Batchwise
                    foreach (DataRow dr1 in dtBatches.Rows)
                    {
                        totmarks = 0;

                        sb.Append("<tr title='B' class='gvHeaderStyle'><td align='left' colspan='4'>Batch-" + dr1["BatchId"].ToString() + "</td>");
                        foreach (DataRow d in dr)
                        {


                            DataRow[] drHeld = null;

                            // Batch heading counts: labs use the held row for this batch, while
                            // other subjects use the first held row for the subject regardless of
                            // batch. With no row, the cell shows 0.
                            if (d["SubjectType"].ToString() == "L")
                            {
                                drHeld = dtHeld.Select("SubjectId=" + d["SubjectId"].ToString() + " And BatchId=" + dr1["BatchId"].ToString());
                            }
                            else
                            {
                                drHeld = dtHeld.Select("SubjectId=" + d["SubjectId"].ToString());
                            }
                            if (drHeld != null && drHeld.Length > 0)
                            {
                                sb.Append("<td>" + drHeld[0]["HeldCount"].ToString() + "</td>");//COUNT FOR HELD
                                totmarks += Convert.ToInt16(drHeld[0]["HeldCount"]);
                            }
                            else
                            {
                                sb.Append("<td >0</td>");
                            }
                        }
                        sb.Append("<td></td><td>&nbsp;</td>");
                        sb.Append("</tr>");

                        //Roll Listing
                        DataRow[] drStudents = null;
                        if (!onlyhostelers)
                        {
                            drStudents = dtStudents.Select("BatchId=" + dr1["BatchId"].ToString());
                        }
                        else
                        {
                            // The hostel filter keeps only students whose roomno is not '-'.
                            drStudents = dtStudents.Select("BatchId=" + dr1["BatchId"].ToString() + " and roomno<>'-'");
                        }

                        foreach (DataRow d in drStudents)
                        {
                            mobileNumber = "";
                            fathercell = d["MobileNumber"].ToString();
                            if (d["FatherMobileNumber"] != DBNull.Value)
                            {
                                mobileNumber = d["FatherMobileNumber"].ToString();
                            }
                            if (mobileNumber == "" && d["MotherMobileNumber"] != DBNull.Value)
                            {
                                mobileNumber = d["MotherMobileNumber"].ToString();
                            }

                            // Each row is built in its own builder so the percentage filter can
                            // drop it. cnt grows only for rows that are kept, so serial numbers
                            // stay continuous.
                            StringBuilder sbr = new StringBuilder();

                            sbr.Append("<tr>");

                            sbr.Append("<td >" + cnt + "</td>");
                            sbr.Append("<td><input type='checkbox' checked='checked' title='" + mobileNumber + "' onclick=\"OnClickRowCheckBox('tblAttendance',1)\"/></td>");
                            sbr.Append("<td align='left' title='" + fathercell + "'>" + HttpUtility.HtmlEncode(d["RollNo"].ToString()) + "</td>");
                            sbr.Append("<td align='left' >" + HttpUtility.HtmlEncode(d["StudentName"].ToString()) + "</td>");

                            // Any own held row for the student switches every subject cell to the
                            // attended\held form.
                            DataRow[] drt = dtOwnHeld.Select("StudentId=" + d["StudentId"].ToString());
                            double heldTotal = 0;
                            double attendedTotal = 0;
                            bool hasOwnClassesHeld = (drt.Length > 0);

                            heldTotal = 0;
                            attendedTotal = 0;

                            foreach (DataRow s in dr)
                            {
                                bool calculate = true;
                                // An elective ('Z') counts only if table 6 links this student to
                                // it. Otherwise, the cell shows "-" and adds nothing to either
                                // total.
                                if (s["subjecttype"].ToString() == "Z")
                                {
                                    DataRow[] drtmp = dtElective.Select("studentid=" + d["studentid"].ToString() + " and electiveid=" + s["subjectid"].ToString());
                                    if (drtmp.Length == 0)
                                    {
                                        calculate = false;
                                    }
                                }
                                if (calculate)
                                {
                                    // Held prefers the student's own row for the subject. Failing
                                    // that, it uses the first general row for batch 0 or the
                                    // student's batch, and with neither, held is 0.
                                    drt = dtOwnHeld.Select("StudentId=" + d["StudentId"].ToString()
                                        + " And SubjectId=" + s["SubjectId"].ToString());

                                    if (drt.Length == 0)
                                    {
                                        drt = dtHeld.Select("subjectid=" + s["subjectid"].ToString() + " and (batchid=0 or batchid=" + d["batchid"].ToString() + ")");
                                    }



                                    DataRow[] drAttended = dtAttended.Select("StudentId=" + d["StudentId"].ToString()
                                        + " And SubjectId=" + s["SubjectId"].ToString());


                                    int AttendCount = 0;
                                    double held = 0;
                                    if (drt.Length > 0)
                                    {
                                        held = Convert.ToDouble(drt[0]["HeldCount"]);
                                    }
                                    heldTotal += held;


                                    if (drAttended.Length > 0)
                                    {
                                        AttendCount = Convert.ToInt16(drAttended[0]["AttendCount"]);
                                    }
                                    attendedTotal += Convert.ToDouble(AttendCount);


                                    // The C# "\\" writes one backslash, giving attended\held.
                                    // Students without own rows show only the attended count per
                                    // subject, but the total cell always shows attended\held.
                                    if (!hasOwnClassesHeld)
                                    {
                                        sbr.Append("<td >" + AttendCount.ToString() + "</td>");
                                    }
                                    else
                                    {
                                        sbr.Append("<td  nowrap='nowrap'>" + AttendCount.ToString() + "\\" + held + "</td>");
                                    }
                                }
                                else
                                {
                                    sbr.Append("<td >-</td>");
                                }
                            }

                            sbr.Append("<td  nowrap='nowrap'>" + attendedTotal + "\\" + heldTotal + "</td>");


                            // The percentage is attended over held; for example, 45 of 60 gives
                            // "75.00". A zero held total gives 0.
                            double perc = 0;
                            if (heldTotal > 0)
                            {
                                perc = (attendedTotal / heldTotal) * 100;
                            }

                            sbr.Append("<td >" + perc.ToString("#.00") + "</td>");

                            sbr.Append("</tr>");
                            // EQ needs an exact match, GT keeps perc >= the value and LT keeps
                            // perc <= it. Any other non-empty operator drops every row.
                            // searchPercent is parsed for each row, so non-numeric text throws.
                            if (searchOperator != string.Empty)
                            {
                                double percent = Double.Parse(searchPercent);
                                if (((searchOperator == "EQ" && percent == perc) ||
                                    (searchOperator == "GT" && perc >= percent) ||
                                    (searchOperator == "LT" && perc <= percent)))
                                {
                                    sb.Append(sbr.ToString());
                                    cnt++;
                                }
                            }
                            else
                            {
                                sb.Append(sbr.ToString());
                                cnt++;
                            }
                        }
                    }
                    sb.Append("</table>");
                    sb.Append("</div></center>");
                    sb.Append("<br/><input type='button' class='buttonStyle' value='Send SMS' onclick='_onSendClick()' />");
                }
                else
                {
                    sb.Append("<span class='style24'>No students !</span>");
                }
            }
            else
            {
                sb.Append("<span class='style24'>No attendance tables/Database error !</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>No attendance tables/Database error !</span>");
        }

        return sb.ToString();
    }


    private string SMSSendStatus(int branchId, int semesterId, int section, int examId)
    {
        // Returns a red banner naming the send date and sender when ShowSMSSendStatus reports a
        // SendDate for this branch, semester, section and exam; otherwise it returns an empty
        // string. 'M' is passed as the first argument. The first row is read whenever the table is
        // not null.
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();

        DataTable dt = objAdmin.ShowSMSSendStatus('M', branchId, semesterId, section, examId);

        if (dt != null)
        {
            DataRow dr = dt.Rows[0];
            if (dr["SendDate"].ToString() != "")
            {
                sb.Append("<table width='75%' class='popupTable' cellspacing='0'>");
                sb.Append("<tr style='background-color:Red;color:White;font-family:Arial;font-size:12px,font-weight:bold' >");
                sb.Append("<td><b>");
                sb.Append("SMS sent to this exam on " + dr["SendDate"].ToString() + " by " + HttpUtility.HtmlEncode(dr["EmployeeName"].ToString()));
                sb.Append("</b></td>");
                sb.Append("</tr>");
                sb.Append("</table>");
            }
        }
        return sb.ToString();
    }
}
