/*
 * Deletes rows from tblSMSLog within a date range when the page's script calls DeleteLog;
 * Page_Load only registers the class for those Ajax calls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Text;
using NsCAPDAL;
using Ajax;

public partial class Correspondence_clearsmslog : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Correspondence_clearsmslog));
    }

    [AjaxMethod]
    public string DeleteLog(string fromDate, string toDate,string deleteOf)
    {
        fromDate = General.DateConversion(fromDate);
        toDate = General.DateConversion(toDate);
        // Dates are converted first, then null becomes empty and single quotes are doubled,
        // because both values sit inside quoted SQL literals.
        fromDate = (fromDate ?? "").Replace("'", "''");
        toDate = (toDate ?? "").Replace("'", "''");
        CAPAdminDAL objCAP = new CAPAdminDAL();
        StringBuilder sbSql = new StringBuilder();
        sbSql.Append("Delete From tblSMSLog Where (DOS Between '" + fromDate + "' And '" + toDate + "') ");
        if (deleteOf == "S")
        {
            sbSql.Append("And Code In(Select RollNo From tblRollNumbers) ");
        }
        else if (deleteOf == "E")
        {
            sbSql.Append(" And Code In(Select EmployeeCode From tblEmployees) ");
        }
        // This second statement runs on every call, whatever deleteOf is, and removes logs in the
        // range whose Code matches neither a roll number nor an employee code.
        sbSql.Append(" Delete From tblSMSLog Where (DOS Between '" + fromDate + "' And '" + toDate + "') ");
        sbSql.Append(" And Code Not In(Select RollNo From tblRollNumbers) And Code Not In(Select EmployeeCode From tblEmployees)");
        return objCAP.DeleteSMSLogs(sbSql.ToString());
    }
}
