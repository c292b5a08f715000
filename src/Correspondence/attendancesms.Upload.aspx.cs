/*
 * Passes the chosen month, the year as an integer, the uploaded file's bytes, the fixed string
 * "cap" and the sheet name to AttendanceUploadDAL.UploadAttendance, then writes the returned
 * string into divReport as HTML.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using SMS = GSMCommunication;
using NsCAPDAL;

public partial class Correspondence_attendancesms : System.Web.UI.Page
{
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        AttendanceUploadDAL attendanceupload = new AttendanceUploadDAL();
        string result = attendanceupload.UploadAttendance(ddlMonth.SelectedValue,
            Convert.ToInt32(ddlYear.SelectedValue), updFile.FileBytes, "cap", txtSheet.Value);
        divReport.InnerHtml = result;
    }
}
