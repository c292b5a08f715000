/*
 * Builds SMS log reports as HTML strings, which browser script fetches by calling the page's
 * public methods through the Ajax library registered in Page_Load. On first load, Page_Load fills
 * the department drop-down. Each report method then converts its two date strings with
 * General.DateConversion, asks CAPAdminDAL for log rows, and writes a title, a header row and one
 * table row per message into a StringBuilder. The reports differ only in filter and grouping: one
 * code, all recipients split into students and staff, students by branch and semester, one
 * student, staff by department, or one employee. A null result from the DAL becomes a short error
 * span instead of a table.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using NsCAPDAL;

public partial class Correspondence_rptsmslog : System.Web.UI.Page
{
    /// <summary>
    /// Shared DAL handle. Every method below assigns a fresh CAPAdminDAL to it before use, so none
    /// relies on a value left by Page_Load or by an earlier call.
    /// </summary>
    private CAPAdminDAL objAdmin;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the Ajax methods stay callable from script
        // on the rendered page.
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_rptsmslog));
        if (!IsPostBack)
        {
            // The body tag lives on the master page. If it is not found, the onload hook is simply
            // skipped and the page still loads.
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null) { body.Attributes.Add("onload", "_onBodyLoad()"); }

            objAdmin = new CAPAdminDAL();
            DataTable dtblDept = objAdmin.GetDepartments(0);
            // A made-up row with id 0 and text -All- is inserted at index 0, so it is listed first
            // and is the default selection after binding. Its column names must match the
            // DepartmentId and DepartmentName fields set for the binding below.
            DataRow dr = dtblDept.NewRow();
            dr["DepartmentId"] = 0;
            dr["DepartmentName"] = "-All-";
            dtblDept.Rows.InsertAt(dr, 0);
            ddlDept.DataTextField = "DepartmentName";
            ddlDept.DataValueField = "DepartmentId";
            ddlDept.DataSource = dtblDept;
            ddlDept.DataBind();
        }
    }

    /// <summary>
    /// Lists the log rows returned for one code over a date range, numbered from 1 in the order the
    /// DAL returns them. With zero rows, the title and column header are still written, followed by
    /// the buttons, so the client gets an empty table rather than a message.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string ShowStudentSMSLog(string sendDate,string code,string toDate)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        // Both dates are overwritten with their converted form, so the report title shows the
        // converted strings, not what the user typed.
        sendDate = General.DateConversion(sendDate);
        toDate = General.DateConversion(toDate);
        DataTable dtblSms = objAdmin.ShowSMSLog(sendDate, code, toDate);
        if (dtblSms != null)
        {
            sb.Append("<div id='tblReport' style='background-color:White'>");
            sb.Append("<table width='98%' border='0' cellspacing='0' cellpadding='2'>");
            // The code and dates are HTML-encoded before going into the title, so characters such
            // as < or & display as text rather than being read as markup.
            sb.Append("<tr><td>" + General.ReportHead("SMS LOG REPORT OF (" + HttpUtility.HtmlEncode(code) + ") FOR DATE RANGE " + HttpUtility.HtmlEncode(sendDate) + " To " + HttpUtility.HtmlEncode(toDate)) + "</td></tr>");
            sb.Append("<tr><td><table width='100%' cellspacing='0' border='0'>");
            sb.Append("<tr class='reportHeading2WithBackground' align='left'>");
            sb.Append("<td class='cellBorder'>Sl.No</td><td class='cellBorder'>Mobile.No</td><td class='cellBorder'>Date & Time</td>");
            sb.Append("<td class='cellBorder'>Message</td><td class='cellBorder'>Time</td><td class='cellBorder'>Status</td><td class='cellBorder'>Send By</td></tr>");
            // Serial number for the first column; it counts rendered rows, starting at 1.
            int sno = 1;
            foreach (DataRow dr in dtblSms.Rows)
            {
                // Convert.ToDateTime throws if DOS holds DBNull or text it cannot parse, and that
                // aborts the whole report, not just the row.
                DateTime dt = Convert.ToDateTime(dr["DOS"]);
                sb.Append("<tr><td class='cellBorder'>" + sno + "</td>");
                sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["MobileNo"].ToString()) + "</td>");
                // With the format dd-MM-yyyy hh:mm tt, a send time of 14:05 shows its date
                // followed by 02:05 PM under an English culture. The Time column then repeats only
                // the hh:mm tt part.
                sb.Append("<td class='cellBorder'>" + Convert.ToDateTime(dr["DOS"]).ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendingMessage"].ToString()) + "</td>");
                sb.Append("<td class='cellBorder'>" + dt.ToString("hh:mm tt") + "</td>");
                sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendStatus"].ToString()) + "</td>");
                // The leading non-breaking space keeps the cell from collapsing when SenderName is
                // empty.
                sb.Append("<td class='cellBorder'>&nbsp;" + HttpUtility.HtmlEncode(dr["SenderName"].ToString()) + "</td>");
                sb.Append("</tr>");
                ++sno;
            }
            sb.Append("</table></td></tr>");
            sb.Append("</table>");
            sb.Append("</div>");
            // The script handed to the buttons empties the _divreport container and calls
            // ResizeIFrame, so closing the report also shrinks its frame.
            sb.Append("<br/>" + General.AppendUtilityButtons(true,"_divreport.innerHTML='';ResizeIFrame();"));
        }
        else
        {
            // Reached only when the DAL returns null; an empty table takes the other branch.
            sb.Append("<span class='style24'>Sorry, database error</span>");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Reports every message in the date range, split into a STUDENTS block and a STAFF block under
    /// one shared column header. Numbering runs on across both blocks: with three student rows and
    /// two staff rows, the staff rows get 4 and 5.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string ShowAllSMSLog(string sendDate,string toDate)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        sendDate = General.DateConversion(sendDate);
        toDate = General.DateConversion(toDate);
        DataSet dsSms = objAdmin.ShowSMSLog(sendDate, toDate);
        if (dsSms != null)
        {
            // Only the first table of the data set is read. A data set holding no tables would
            // make this index throw.
            DataTable dtblSMS = dsSms.Tables[0];
            sb.Append("<div id='tblReport' style='background-color:White'>");
            sb.Append("<table width='98%' border='0' class='reportTable'>");
            sb.Append("<tr><td>" + General.ReportHead("SMS LOG REPORT  FOR DATE RANGE " + HttpUtility.HtmlEncode(sendDate) + " To " + HttpUtility.HtmlEncode(toDate)) + "</td></tr>");
            sb.Append("<tr><td><table width='100%' border='0' cellpadding='2' cellspacing='0'>");
            int sno = 1;
            // With no rows, neither the column header nor any group heading is written, leaving
            // just the title and the buttons.
            if (dtblSMS.Rows.Count > 0)
            {
                sb.Append("<tr align='left' class='reportHeading2WithBackground'><td class='cellBorder'>Sl.No</td><td class='cellBorder'>Code</td><td class='cellBorder'>Name</td>");
                sb.Append("<td class='cellBorder'>Mobile.No</td><td class='cellBorder'>Message</td><td class='cellBorder'>Date & Time</td><td class='cellBorder'>Status</td><td class='cellBorder'>Send By</td></tr>");
                // DataTable.Select filters in memory on the recipient type column. Rows whose type
                // is neither S nor E appear in no block.
                DataRow[] drs = dtblSMS.Select("ReceipType='S'");  //Students
                if (drs.Length > 0)
                {
                    // colspan 8 matches the eight header columns, so the group label spans the
                    // full width of the table.
                    sb.Append("<tr class='reportHeading2WithBackground'><td class='cellBorder' align='left' colspan='8'>STUDENTS</td></tr>");
                    foreach (DataRow dr in drs)
                    {
                        DateTime d = Convert.ToDateTime(dr["DOS"]);
                        sb.Append("<tr  align='left'>");
                        sb.Append("<td class='cellBorder'>" + sno + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["Code"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["ReceipName"].ToString()) + "</td>");                    
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["MobileNo"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendingMessage"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + d.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendStatus"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>&nbsp;" + HttpUtility.HtmlEncode(dr["SenderName"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        ++sno;
                    }
                }
                // drs is reused for the staff rows; the student rows already appended are
                // unaffected.
                drs = dtblSMS.Select("ReceipType='E'");  //Employees
                if (drs.Length > 0)
                {
                    sb.Append("<tr class='reportHeading2WithBackground'><td class='cellBorder' align='left' colspan='8'>STAFF</td></tr>");
                    foreach (DataRow dr in drs)
                    {
                        DateTime d = Convert.ToDateTime(dr["DOS"]);
                        sb.Append("<tr  align='left'>");
                        sb.Append("<td class='cellBorder'>" + sno + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["Code"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["ReceipName"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["MobileNo"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendingMessage"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + d.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendStatus"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>&nbsp;" + HttpUtility.HtmlEncode(dr["SenderName"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        ++sno;
                    }
                }
            }
            sb.Append("</table></td></tr>");
            sb.Append("</table></div>");
            sb.Append("<br/>" + General.AppendUtilityButtons(true,"_divreport.innerHTML='';ResizeIFrame();"));
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error</span>");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Groups student messages by branch, then by semester, using parallel arrays sent by the
    /// client: arrBranchId[b] pairs with arrBranch[b], and arrSemId[s] with arrSemester[s]. Each
    /// label array must be at least as long as its id array, or indexing throws
    /// IndexOutOfRangeException. Rows whose branch and semester pair is not listed in the arrays
    /// never appear.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string ShowStudentsLogReport(string sendDate, int courseId, int branchid, int semesterId, int[] arrBranchId, int[] arrSemId, string[] arrBranch, string[] arrSemester, string toDate)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        sendDate = General.DateConversion(sendDate);
        toDate = General.DateConversion(toDate);
        // courseId, branchid and semesterId only narrow the DAL query. The grouping below is
        // driven solely by the arrays.
        DataTable dtblLogs = objAdmin.ShowSMSLogbyStudent(sendDate, courseId, branchid, semesterId,toDate);
        if (dtblLogs != null)
        {
            sb.Append("<div id='tblReport' style='background-color:White'>");
            sb.Append("<table width='95%' class='reportTable' cellpadding='2' cellspacing='0'>");
            sb.Append("<tr><td>" + General.ReportHead("SMS Log REPORT FOR DATE RANGE " + HttpUtility.HtmlEncode(sendDate) + " To " + HttpUtility.HtmlEncode(toDate)) + "</td></tr>");
            sb.Append("<tr><td><table width='100%' cellspacing='0' cellpadding='2'>");
            sb.Append("<tr class='reportHeading2WithBackground' align='left'><td class='cellBorder' align='center'>Sl.No</td><td class='cellBorder'>Roll.No</td><td class='cellBorder'>Student Name</td>");
            sb.Append("<td class='cellBorder'>Mobile.No</td><td class='cellBorder'>Message</td><td class='cellBorder'>Date & Time</td><td class='cellBorder'>Status</td><td class='cellBorder'>Send.By</td></tr>");
            int sno = 1;
            for (int b = 0; b < arrBranchId.Length; b++)
            {
                // A label of - suppresses the branch heading. Any other label is written even when
                // no semester under that branch has rows.
                if (arrBranch[b] != "-")
                {
                    sb.Append("<tr class='reportHeading2WithBackground'><td class='cellBorder' align='center' colspan='8'>" + HttpUtility.HtmlEncode(arrBranch[b]) + "</td></tr>");
                }
                for (int s = 0; s < arrSemId.Length; s++)
                {
                    // The filter is built from integers, for example BranchId=3 And SemesterId=2.
                    // Every branch is tried against every semester, and a pair with no rows yields
                    // no semester heading.
                    DataRow[] drs = dtblLogs.Select("BranchId=" + arrBranchId[b] + " And SemesterId=" + arrSemId[s]);
                    if (drs.Length > 0)
                    {
                        sb.Append("<tr class='reportHeading2WithBackground'><td class='cellBorder' align='left' colspan='8'>" + HttpUtility.HtmlEncode(arrSemester[s]) + "</td></tr>");
                        foreach (DataRow dr in drs)
                        {
                            DateTime d = Convert.ToDateTime(dr["DOS"]);
                            sb.Append("<tr align='left'>");
                            sb.Append("<td class='cellBorder' align='center'>" + sno + "</td>");
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["Code"].ToString()) + "</td>");
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["ReceipName"].ToString()) + "</td>"); 
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["MobileNo"].ToString()) + "</td>");
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendingMessage"].ToString()) + "</td>");
                            sb.Append("<td class='cellBorder'>" + d.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendStatus"].ToString()) + "</td>");
                            sb.Append("<td class='cellBorder'>&nbsp;" + HttpUtility.HtmlEncode(dr["SenderName"].ToString()) + "</td>");
                            sb.Append("</tr>");
                            ++sno;
                        }
                    }
                }
            }
            sb.Append("</table></td></tr>");
            sb.Append("</table>");
            sb.Append("</div>");
            // Unlike the two reports above, this report wires its buttons to the page's
            // onCancelClick script.
            sb.Append("</br>" + General.AppendUtilityButtons(true,"onCancelClick()"));
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error</span>");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Reports the messages for a single roll number. The student's code and name for the title
    /// come from the first row, so this path needs at least one row. An empty result gives a No
    /// messages are found span instead of an empty table.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string ShowStudentLogReport(string sendDate, string rollNo, string toDate)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        sendDate = General.DateConversion(sendDate);
        toDate = General.DateConversion(toDate);
        DataTable dtblLogs = objAdmin.ShowSMSLogbyStudent(sendDate, rollNo,toDate);
        if (dtblLogs != null)
        {
            if (dtblLogs.Rows.Count > 0)
            {
                // Reading Rows[0] relies on the row count check just above.
                DataRow dr = dtblLogs.Rows[0];
                sb.Append("<div id='tblReport' style='background-color:White'>");
                sb.Append("<table width='95%' cellpadding='2' cellspacing='0'>");
                string date = "SMS Log Report For Date Range " + HttpUtility.HtmlEncode(sendDate) + " To " + HttpUtility.HtmlEncode(toDate) + " For The Student " + HttpUtility.HtmlEncode(dr["Code"].ToString()) + ", " + HttpUtility.HtmlEncode(dr["ReceipName"].ToString());
                sb.Append("<tr><td>" + General.ReportHead(date) + "</td></tr>");
                sb.Append("<tr><td><table width='100%' cellspacing='0' cellpadding='2'>");
                sb.Append("<tr class='reportHeading2WithBackground' align='left'><td class='cellBorder'>Sl.No</td><td class='cellBorder'>Mobile.No</td>");
                sb.Append("<td class='cellBorder'>Message</td><td class='cellBorder'>Date & Time</td><td class='cellBorder'>Status</td><td class='cellBorder'>Send.By</td></tr>");
                int sno = 1;
                // drlog is kept separate from dr, which still holds the first row used for the
                // title.
                foreach (DataRow drlog in dtblLogs.Rows)
                {
                    DateTime d = Convert.ToDateTime(drlog["DOS"]);
                    sb.Append("<tr align='left'>");
                    sb.Append("<td align='center' class='cellBorder'>" + sno + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(drlog["MobileNo"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(drlog["SendingMessage"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>" + d.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(drlog["SendStatus"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>&nbsp;" + HttpUtility.HtmlEncode(drlog["SenderName"].ToString()) + "</td>");
                    sb.Append("</tr>");
                        ++sno;
                }
                sb.Append("</table></td></tr>");
                sb.Append("</table>");
                sb.Append("</div>");
                sb.Append("<br/>" + General.AppendUtilityButtons(true,"onCancelClick()"));
            }
            else
            {
                sb.Append("<span class='style24'>No messages are found</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error</span>");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Groups staff messages by department, pairing arrDeptId[d] with arrDepartment[d]. A
    /// department with no rows gets no heading, and numbering continues across departments. Rows
    /// from departments missing from arrDeptId are not shown.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string ShowEmployeesLogReport(string sendDate, int deptId, int[] arrDeptId, string[] arrDepartment, string toDate)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        sendDate = General.DateConversion(sendDate);
        toDate = General.DateConversion(toDate);
        // deptId narrows the DAL query. The grouping below uses only the arrays, so the client
        // must send every department id it wants shown.
        DataTable dtblLogs = objAdmin.ShowSMSLogbyStaff(sendDate, deptId,toDate);
        if (dtblLogs != null)
        {
            sb.Append("<div id='tblReport' style='background-color:White'>");
            sb.Append("<table width='95%' class='reportTable' cellpadding='2' cellspacing='0'>");
            sb.Append("<tr><td>" + General.ReportHead("SMS Log REPORT FOR DATE RANGE " + HttpUtility.HtmlEncode(sendDate) + " To " + HttpUtility.HtmlEncode(toDate)) + "</td></tr>");
            sb.Append("<tr><td><table width='100%' cellspacing='0' cellpadding='2'>");
            sb.Append("<tr class='reportHeading2WithBackground' align='left'><td class='cellBorder' align='center'>Sl.No</td><td class='cellBorder'>Emp.Code</td><td class='cellBorder'>Emp.Name</td>");
            // This report has nine columns, one more than the others because of Designation, so
            // the group headings below use colspan 9.
            sb.Append("<td class='cellBorder'>Designation</td><td class='cellBorder'>Mobile.No</td><td class='cellBorder'>Message</td><td class='cellBorder'>Date & Time</td><td class='cellBorder'>Status</td><td class='cellBorder'>Send.By</td></tr>");
            int sno = 1;
            for (int d = 0; d < arrDeptId.Length; d++)
            {
                // The filter string is built from an integer id, for example DeptId=4, so no
                // quoting is needed.
                DataRow[] drs = dtblLogs.Select("DeptId=" + arrDeptId[d]);
                if (drs.Length > 0)
                {
                    sb.Append("<tr class='reportHeading2WithBackground'><td class='cellBorder' align='left' colspan='9'>" + HttpUtility.HtmlEncode(arrDepartment[d]) + "</td></tr>");
                    foreach (DataRow dr in drs)
                    {
                        DateTime de = Convert.ToDateTime(dr["DOS"]);
                        sb.Append("<tr align='left'>");
                        sb.Append("<td class='cellBorder' align='center'>" + sno + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["Code"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["ReceipName"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["Designation"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["MobileNo"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendingMessage"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>" + de.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SendStatus"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder'>&nbsp;" + HttpUtility.HtmlEncode(dr["SenderName"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        ++sno;
                    }
                }
            }
            sb.Append("</table></td></tr>");
            sb.Append("</table>");
            sb.Append("</div>");
            sb.Append("</br>" + General.AppendUtilityButtons(true,"onCancelClick()"));
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error</span>");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Reports the messages for one employee code, taking the code, name and designation for the
    /// title from the first row. Like the single-student report, it answers with a No messages are
    /// found span when no rows come back.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string ShowEmployeeLogReport(string sendDate, string empCode, string toDate)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        sendDate = General.DateConversion(sendDate);
        toDate = General.DateConversion(toDate);
        DataTable dtblLogs = objAdmin.ShowSMSLogbyStaff(sendDate, empCode,toDate);
        if (dtblLogs != null)
        {
            if (dtblLogs.Rows.Count > 0)
            {
                DataRow dr = dtblLogs.Rows[0];
                sb.Append("<div id='tblReport' style='background-color:White'>");
                sb.Append("<table width='95%' cellpadding='2' cellspacing='0'>");
                // Designation follows the name in parentheses with no space, so a name and a
                // designation render as Name(Designation).
                string date = "SMS Log Report For Date Range " + HttpUtility.HtmlEncode(sendDate) + " To " + HttpUtility.HtmlEncode(toDate) + " For The Employee " + HttpUtility.HtmlEncode(dr["Code"].ToString()) + ", " + HttpUtility.HtmlEncode(dr["ReceipName"].ToString()) + "(" + HttpUtility.HtmlEncode(dr["Designation"].ToString()) + ")";
                sb.Append("<tr><td>" + General.ReportHead(date) + "</td></tr>");
                sb.Append("<tr><td><table width='100%' cellspacing='0' cellpadding='2'>");
                sb.Append("<tr class='reportHeading2WithBackground' align='left'><td class='cellBorder'>Sl.No</td><td class='cellBorder'>Mobile.No</td>");
                sb.Append("<td class='cellBorder'>Message</td><td class='cellBorder'>Time</td><td class='cellBorder'>Status</td><td class='cellBorder'>Send.By</td></tr>");
                int sno = 1;
                foreach (DataRow drlog in dtblLogs.Rows)
                {
                    DateTime d = Convert.ToDateTime(drlog["DOS"]);
                    sb.Append("<tr align='left'>");
                    sb.Append("<td align='center' class='cellBorder'>" + sno + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(drlog["MobileNo"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(drlog["SendingMessage"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>" + d.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(drlog["SendStatus"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>&nbsp;" + HttpUtility.HtmlEncode(drlog["SenderName"].ToString()) + "</td>");
                    sb.Append("</tr>");
                    ++sno;
                }
                sb.Append("</table></td></tr>");
                sb.Append("</table>");
                sb.Append("</div>");
                sb.Append("<br/>" + General.AppendUtilityButtons(true,"onCancelClick()"));
            }
            else
            {
                sb.Append("<span class='style24'>No messages are found</span>");
            }
        }
        else
        {
            // Only a null result from the DAL is treated as a database error. Exceptions thrown
            // during the query or row formatting are not caught in this method.
            sb.Append("<span class='style24'>Sorry, database error</span>");
        }
        return sb.ToString();
    }

}
