using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;

/// <summary>
/// Helpers that the module's pages share: dates, report headings and buttons, the college's details.
/// </summary>
public class General
{
    public static string CollegeName
    {
        get { return ConfigurationManager.AppSettings["CollegeName"]; }
    }

    public static string CollegeShortName
    {
        get { return ConfigurationManager.AppSettings["CollegeShortName"]; }
    }

    public static string CollegeAddress
    {
        get { return ConfigurationManager.AppSettings["CollegeAddress"]; }
    }

    public static DateTime ConvertUTCTimeToIndianTime()
    {
        return DateTime.UtcNow.AddHours(5).AddMinutes(30);
    }

    /// <summary>The dd/MM/yyyy of the pages' date boxes as yyyy-MM-dd, the form the SQL compares.</summary>
    public static string DateConversion(string date)
    {
        DateTime value;
        if (DateTime.TryParseExact((date ?? "").Trim(), new string[] { "dd/MM/yyyy", "d/M/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            return value.ToString("yyyy-MM-dd");
        return date;
    }

    public static string ReportHead(string title)
    {
        return "<table width='100%' class='reportHead'>"
            + "<tr><td align='center' class='reportCollege'>" + HttpUtility.HtmlEncode(CollegeName) + "</td></tr>"
            + "<tr><td align='center' class='reportAddress'>" + HttpUtility.HtmlEncode(CollegeAddress) + "</td></tr>"
            + "<tr><td align='center' class='reportTitle'>" + title + "</td></tr></table>";
    }

    /// <summary>The Print and Cancel buttons under a report; PrintReport (General.js) prints the report (tblReport).</summary>
    public static string AppendUtilityButtons(bool showPrint, string cancelScript)
    {
        return "<div class='utilityButtons' align='center'>"
            + (showPrint ? "<input type='button' class='cmdButton' value='Print' onclick='PrintReport()' />&nbsp;" : "")
            + "<input type='button' class='cmdButton' value='Cancel' onclick=\"" + HttpUtility.HtmlAttributeEncode(cancelScript) + "\" /></div>";
    }

    public static string ToProperCase(string text)
    {
        return CultureInfo.InvariantCulture.TextInfo.ToTitleCase((text ?? "").Trim().ToLower());
    }

    public static bool IsNumber(string text)
    {
        double value;
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    public static void DeleteTempFiles(string[] files)
    {
        foreach (string file in files)
            if (File.Exists(file))
                File.Delete(file);
    }

    /// <summary>
    /// A chooser (ddlRoom) of a hostel's rooms: first an option of value "" with the text allText, then the rooms,
    /// selectedRoom chosen; size above 0 shows that many rows.
    /// </summary>
    public string FillHostelRooms(int hostelId, string allText, string selectedRoom, int size)
    {
        StringBuilder sb = new StringBuilder("<select id='ddlRoom'" + (size > 0 ? " size='" + size + "'" : "") + "><option value=''>" + HttpUtility.HtmlEncode(allText) + "</option>");
        foreach (DataRow dr in new NsCAPDAL.CAPStoresDAL().GetHostelRooms(hostelId).Rows)
        {
            string room = HttpUtility.HtmlEncode(dr["RoomNo"].ToString());
            sb.Append("<option value='" + room + "'" + (room == selectedRoom ? " selected='selected'" : "") + ">" + room + "</option>");
        }
        return sb.Append("</select>").ToString();
    }

    /// <summary>The options of the names of one type that alumni histories pick from (value: its id).</summary>
    public static string AlumniLookupOptions(string lookupType)
    {
        StringBuilder sb = new StringBuilder();
        foreach (DataRow dr in new NsCAPDAL.CAPAdminDAL().GetAlumniLookups(lookupType).Rows)
            sb.Append("<option value='" + dr["LookupId"] + "'>" + HttpUtility.HtmlEncode(dr["LookupName"].ToString()) + "</option>");
        return sb.ToString();
    }

    // A chooser of the rows' ids and names, a first option of value 0 when first is given.
    static string Chooser(string id, DataTable table, string idColumn, string nameColumn, string first, string onChange)
    {
        StringBuilder sb = new StringBuilder("<select id='" + id + "' onchange=\"" + HttpUtility.HtmlAttributeEncode(onChange) + "\">");
        if (first != null)
            sb.Append("<option value='0'>" + first + "</option>");
        foreach (DataRow dr in table.Rows)
            sb.Append("<option value='" + dr[idColumn] + "'>" + HttpUtility.HtmlEncode(dr[nameColumn].ToString()) + "</option>");
        return sb.Append("</select>").ToString();
    }

    /// <summary>A chooser (ddlExam) of a course's semester's internal exams; onChange runs when it changes.</summary>
    public string ShowInternalExams(int courseId, int semesterId, string onChange)
    {
        return Chooser("ddlExam", new NsCAPDAL.CAPAdminDAL().GetInternalExams(courseId, semesterId), "ExamId", "ExamName", "-Select Exam-", onChange);
    }

    public string ShowInternalExams(int courseId, int semesterId)
    {
        return ShowInternalExams(courseId, semesterId, "");
    }

    /// <summary>
    /// A chooser (ddlSubject) of a class's labs (labs) or other subjects, led by an -All- option (allOption) whose
    /// value is 0; onChange runs when it changes.
    /// </summary>
    public string ShowSubjects(int courseId, int branchId, int semesterId, bool labs, string onChange, bool allOption)
    {
        return Chooser("ddlSubject", new NsCAPDAL.CAPAdminDAL().GetSubjects(courseId, branchId, semesterId, labs), "SubjectId", "SubjectName",
            allOption ? "-All-" : null, onChange);
    }

    /// <summary>Whether an uploaded file is a workbook (.xls or .xlsx), the only files that the pages' Excel providers read.</summary>
    public static bool IsExcelFile(string fileName)
    {
        string extension = Path.GetExtension(fileName ?? "").ToLowerInvariant();
        return extension == ".xls" || extension == ".xlsx";
    }

    /// <summary>The dd/MM/yyyy of two date boxes as the from and to dates the SQL compares.</summary>
    public string[] CreateDates(string fromDate, string toDate)
    {
        return new string[] { DateConversion(fromDate), DateConversion(toDate) };
    }
}
