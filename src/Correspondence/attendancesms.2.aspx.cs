using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using SMS = GSMCommunication;
#region Using Directives
#region Default Using Directives

#endregion

#region FUA Using Directives

using InfoSoftGlobal;

#endregion
#endregion

public partial class Correspondence_attendancesms : System.Web.UI.Page
{
    void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_attendancesms));
        if (!IsPostBack)
        {
            if (General.ConvertUTCTimeToIndianTime().Month == 12)
                ddlMonth.SelectedValue = "Jan";
            else
                ddlMonth.SelectedValue = Convert.ToDateTime((General.ConvertUTCTimeToIndianTime()).Month + "/1/" + (General.ConvertUTCTimeToIndianTime()).Year).AddMonths(-1).ToString("MMM");
            ddlYear.Items.Add(new ListItem("-Year-", "0"));
            int year = General.ConvertUTCTimeToIndianTime().Year;
            for (int i = 0; i < 2; i++)
            {
                ddlYear.Items.Add(new ListItem(year.ToString(), year.ToString()));
                year--;
            }
        }
    }
    protected void btnSend_Click(object sender, EventArgs e)
    {
        AttendanceUploadDAL attendanceupload = new AttendanceUploadDAL();
        string result = attendanceupload.UploadAttendance(ddlMonth.SelectedValue,
            Convert.ToInt32(ddlYear.SelectedValue), updFile.FileBytes, "cap", txtSheet.Value);
        divReport.InnerHtml = result;
    }
}
