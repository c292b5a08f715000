/*
 * Reads an uploaded Excel attendance sheet and texts each listed student's parent an attendance
 * percentage. btnSend_Click saves the posted file under a unique temporary name and passes that
 * path, the month and year text and the sheet name to SendSMS. SendSMS loads the sheet through OLE
 * DB and matches its roll numbers against students from CAPAdminDAL.ShowStudents. It then builds
 * parallel arrays of numbers, roll numbers and messages for SMSProcess.SendSMSByInternet. Results
 * and errors go to divReport, the temporary file is deleted in every outcome, and a startup script
 * then closes the processing dialog.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data.OleDb;
using Ajax;
using GSMCommunication;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Correspondence_attendancesms : System.Web.UI.Page
{
    protected DropDownList ddlMonth;
    protected DropDownList ddlYear;
    protected HtmlInputText txtSheet;
    protected FileUpload updFile;
    protected Button btnSend;
    protected HtmlGenericControl divReport;

    /// <summary>
    /// Registers the page for Ajax calls on every request. The body onload hook, the default month
    /// and the year list are set only on the first load, so postbacks keep the user's choices and
    /// the year items are not added twice.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_attendancesms));

        if (!IsPostBack)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl MasterBody = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MasterBody");

            if (MasterBody != null)
            {
                MasterBody.Attributes.Add("onload", "_onBodyLoad()");
            }

            // Defaults to the previous month. In January that is "Dec"; otherwise, for a current
            // month of 3, the code builds "3/1/" plus the year, steps back one month and formats
            // it as "Feb".
            if (General.ConvertUTCTimeToIndianTime().Month == 1)
                ddlMonth.SelectedValue = "Dec";
            else
                ddlMonth.SelectedValue = Convert.ToDateTime((General.ConvertUTCTimeToIndianTime()).Month + "/1/" + (General.ConvertUTCTimeToIndianTime()).Year).AddMonths(-1).ToString("MMM");
            // The year list is the "-Year-" placeholder with value "0", followed by the current
            // year and the year before it.
            ddlYear.Items.Add(new ListItem("-Year-", "0"));
            int year = General.ConvertUTCTimeToIndianTime().Year;
            for (int i = 0; i < 2; i++)
            {
                ddlYear.Items.Add(new ListItem(year.ToString(), year.ToString()));
                year--;
            }

        }
    }

    private void SendSMS(string monthNYear, string excelSheetName, string fileName)
    {
        DataTable dtStudDetails = new DataTable();

        // HDR=YES makes the sheet's first row supply column names. IMEX=1 with
        // ImportMixedTypes=text reads columns of mixed content as text, so numbers and codes come
        // back as strings.
        using (OleDbConnection excelconnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;data source=" + fileName + ";Extended Properties='Excel 8.0;HDR=YES;ImportMixedTypes=text;imex=1'"))
        {
            try
            {
                excelconnection.Open();
                OleDbCommand excelcommand = new OleDbCommand();
                excelcommand.Connection = excelconnection;
                // Closing brackets are stripped from the sheet name so it cannot end the bracketed
                // table name early. A null name gives just "$".
                excelcommand.CommandText = "Select * From [" + (excelSheetName ?? "").Replace("]", "") + "$]";
                OleDbDataAdapter excelda = new OleDbDataAdapter(excelcommand);
                excelda.Fill(dtStudDetails);

            }
            catch (Exception ex)
            {
                // A failed open or read leaves dtStudDetails empty, so the sending block below
                // skips its work and only the file cleanup and the dialog script run.
                divReport.InnerHtml = "<span class='style24'>" + HttpUtility.HtmlEncode(ex.Message) + "</span>";
            }
        }

        try
        {
            int rows = dtStudDetails.Rows.Count;
            if (dtStudDetails != null && rows > 0)
            {
                // Column 1 of the first data row is passed to ShowStudents to fetch the students
                // that roll numbers are matched against. That row itself is never messaged.
                string firstheader = dtStudDetails.Rows[0][1].ToString();

                NsCAPDAL.CAPAdminDAL objAdmin = new NsCAPDAL.CAPAdminDAL();

                DataTable dtstudents = objAdmin.ShowStudents(firstheader);


                if (dtstudents.Rows.Count > 0)
                {
                    // There is one slot per data row after the first: 31 data rows give k = 30,
                    // filled at indexes 0 to 29. j is the last column, which is read as the
                    // attendance percentage.
                    int k = dtStudDetails.Rows.Count - 1;
                    int j = dtStudDetails.Columns.Count - 1;
                    string[] mobileNumbers = new string[k];
                    string[] rollNos = new string[k];
                    string[] messages = new string[k];


                    int PassingIndex = 0;
                    bool firstRowFlag = false;


                    foreach (DataRow drStudent in dtStudDetails.Rows)
                    {
                        if (firstRowFlag)
                        {
                            mobileNumbers[PassingIndex] = "";
                            rollNos[PassingIndex] = "";
                            messages[PassingIndex] = "";

                            DataRow[] filteredRows = null;
                            // Roll numbers come from column 1. Single quotes are doubled so the
                            // value stays inside the filter's string literal.
                            filteredRows = dtstudents.Select("RollNo='" + drStudent[1].ToString().Replace("'", "''") + "'");

                            if (filteredRows.Length > 0)
                            {
                                rollNos[PassingIndex] = drStudent[1].ToString();

                                string mobileNumber = "";
                                if (filteredRows[0]["FatherMobileNumber"] != System.DBNull.Value)
                                    mobileNumber = filteredRows[0]["FatherMobileNumber"].ToString();
                                else if (filteredRows[0]["MotherMobileNumber"] != System.DBNull.Value)
                                    mobileNumber = filteredRows[0]["MotherMobileNumber"].ToString();

                                double attPercent;
                                // A slot keeps empty strings unless the roll number matches, a
                                // father's (else mother's) number is present and the last column
                                // parses as a number. "#.00" turns 82.5 into "82.50".
                                if (mobileNumber != "" && double.TryParse(drStudent[j].ToString(), out attPercent))
                                {
                                    mobileNumbers[PassingIndex] = mobileNumber;
                                    messages[PassingIndex] = "Dear Parent, your ward " + filteredRows[0]["StudentName"].ToString().Trim() + " has put up " + attPercent.ToString("#.00") + "% attendance up to " + monthNYear + "( min req: 75% )";
                                }
                            }
                            // PassingIndex advances for every row after the first, matched or not,
                            // so each slot stays aligned with its sheet row.
                            PassingIndex++;
                        }

                        firstRowFlag = true;
                    }


                    SMSProcess objSMS = new SMSProcess();
                    divReport.InnerHtml = objSMS.SendSMSByInternet(mobileNumbers, rollNos, messages);
                }
                else
                    divReport.InnerHtml = "<span class='style24'>No mobile numbers in selected file </span>";
            }



        }
        catch (Exception ex)
        {
            divReport.InnerHtml = "<span class='style24'>" + HttpUtility.HtmlEncode(ex.Message) + "</span>";
        }
        finally
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }
        // This runs after the try/catch/finally on success and on failure, so the client's
        // processing dialog is closed either way.
        ScriptManager.RegisterStartupScript(btnSend, btnSend.GetType(), "CloseWindow", "<script language='javascript'> showProcessDialog('divMain',false); </script> ", false);

    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        string fpath = Server.MapPath("..\\TempPhotos");
        string fileExtension = Path.GetExtension(updFile.PostedFile.FileName);
        if (!General.IsExcelFile(fileExtension))
        {
            divReport.InnerHtml = "<span class='style24'>Choose an Excel file (.xls or .xlsx)</span>";
            return;
        }

        // The name joins a timestamp and a 32-character GUID, so two uploads in the same second
        // still get separate files. The original extension is kept.
        fpath = fpath + "\\SMSAttendance_" + General.ConvertUTCTimeToIndianTime().ToString("ddMMyyhhmmsstt") + "_" + Guid.NewGuid().ToString("N") + fileExtension;

        try
        {
            updFile.PostedFile.SaveAs(fpath);

            string monthNYear = ddlMonth.Text + ", " + ddlYear.Text;

            SendSMS(monthNYear, txtSheet.Value, fpath);

        }
        catch (Exception ex)
        {
            divReport.InnerHtml = "<span class='style24'>" + HttpUtility.HtmlEncode(ex.Message) + "</span>";
        }

    }
}
