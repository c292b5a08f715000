/*
 * Builds an HTML birthday-greetings report for one day and month and returns it to the browser
 * through an Ajax call. Page_Load registers this page and AjaxGeneral so their Ajax methods can be
 * called from client script. getStudents parses the day and month from a date string and asks
 * CAPEmpDAL for a data set of matching people. It renders students from the first table and staff
 * from the second, HTML-encoding every cell, then appends the shared utility buttons.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using NsCAPDAL;
using System.Globalization;

public partial class Correspondence_Greetings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_Greetings));
        Ajax.Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    
    }
    
    [Ajax.AjaxMethod()]
    public string getStudents(string BDate,string strStdOrEmp)
    {
        // The string is split on '/', '-' or '.', and the day is expected first and the month
        // second, so "14/08" gives date 14 and month 8. Any year part is ignored. Input with fewer
        // than two parts throws IndexOutOfRangeException, and non-numeric parts throw
        // FormatException.
        string[] bdate = BDate.Split(new char[] { '/', '-', '.' });
        int month = int.Parse(bdate[1]);
        int date = int.Parse(bdate[0]);

        StringBuilder sb = new StringBuilder();
        CAPEmpDAL objEmp = new CAPEmpDAL();
        DataSet ds = objEmp.getStudentAndStatffDetailsByBirthDate(month, date,strStdOrEmp);

        if (ds != null && ds.Tables.Count > 0)
        {
            // A new DateTimeFormatInfo uses invariant-culture names, so month 8 yields "August".
            // GetMonthName throws for a month outside 1 to 13.
            DateTimeFormatInfo dateInfo = new DateTimeFormatInfo();
            String monthName = dateInfo.GetMonthName(month);
            DataTable dt = ds.Tables[0];
            sb.Append("<div id='tblReport' style='background-color:White'>");
            sb.Append(General.ReportHead("GREETINGS"));
            // The heading shows the day followed by the month name, for example "14, August".
            sb.Append("<table><tr><td><img src='../images/happaybirthday.jpg'></td><td nowrap='nowrap' align='right'><img src='../images/happaybirthday_text.jpg'><br><h3>"+date+", "+monthName+"</h3></td></tr></table>");
            // The student section is skipped entirely when the first table has no rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                sb.Append("<table id='tblStdGreetings' class='reportTable' border='1' width='90%'  cellspacing='0' cellpadding='2'>");
                sb.Append("<tr class='reportHeading2' align='left'>");
                sb.Append("<td>Sl.No</td>");
                sb.Append("<td>Roll No</td>");
                sb.Append("<td>Student Name</td>");
                sb.Append("<td>Semester</td>");
                sb.Append("<td>Branch</td>");
                sb.Append("</tr>");
            
                // k is the visible serial number, starting at 1 for the first student.
                int k = 1;
                foreach (DataRow row in dt.Rows)
                {
                    sb.Append("<tr class='reportData2' align='left'>");
                    sb.Append("<td>" + k.ToString() + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["Rollno"].ToString()) + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["StudentName"].ToString()) + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["SemesterName"].ToString()) + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["Branch"].ToString()) + "</td>");
                    sb.Append("</tr>");
                    k++;
                }
                sb.Append("</table><br />");
            }
            // Staff come from the second table of the same data set, and the check above only
            // proves that one table exists. Each section is skipped on its own, so a day with
            // staff birthdays but no student birthdays still shows the header and the staff table.
            DataTable dt1 = ds.Tables[1];

            if (dt1 != null && dt1.Rows.Count > 0)
            {
                int i = 1;
                sb.Append("<table id='tblGreetings' class='reportTable' border='1' width='90%'  cellspacing='0' cellpadding='2'>");
                sb.Append("<tr class='reportHeading2' align='left'>");
                sb.Append("<td>Sl.No</td>");
                sb.Append("<td>Employee Code</td>");
                sb.Append("<td>Employee Name</td>");
                sb.Append("<td>Designation</td>");
                sb.Append("<td>Department</td>");
                sb.Append("</tr>");
                foreach (DataRow row in dt1.Rows)
                {    
                    sb.Append("<tr class='reportData2' align='left'>");
                    sb.Append("<td>" + i.ToString() + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["EmployeeCode"].ToString()) + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["EmployeeName"].ToString()) + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["Designation"].ToString()) + "</td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(row["DepartmentName"].ToString()) + "</td>");
                    sb.Append("</tr>");
                    i++;
                }
                sb.Append("</table><br>");
            }
            sb.Append("</div><br/>");        
        }
        else
        {
            // This message replaces the whole report when the data layer returns null or no
            // tables, but the utility buttons below are still appended.
            sb.Append("ERROR : Contact Administrator/Vendor");
        }
        sb.Append(General.AppendUtilityButtons(true, ""));
        return sb.ToString();
    }
}
