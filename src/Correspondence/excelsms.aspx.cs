/*
 * Sends one message to every phone number listed in an uploaded Excel sheet. The upload must come
 * first. Page_Load saves the posted workbook as TempPhotos/XS_ plus the session ID and the file
 * extension. SendSMSFromExcel later rebuilds that path from the same session ID and the extension
 * it is given, reads the named sheet through the Jet OLE DB provider, sends the SMS and deletes
 * the file.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using GSMCommunication;
using Ajax;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.IO;
using System.Data.OleDb;
using System.Data;

public partial class Correspondence_excelsms : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Correspondence_excelsms));
        // The chosen workbook (.xls or .xlsx), posted by the page's script, is kept where SendSMSFromExcel reads it.
        if (Request.Files.Count > 0 && General.IsExcelFile(Request.Files[0].FileName))
            Request.Files[0].SaveAs(Server.MapPath("~/TempPhotos/XS_" + Session.SessionID + Path.GetExtension(Request.Files[0].FileName)));
    }

    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string SendSMSFromExcel(string fileExtension, string sheetName,string message)
    {
        string errMsg = "";
        // Path.GetExtension returns ".xlsx" for both "marks.xlsx" and ".xlsx", so either form
        // finds the saved file; a different extension leads to the choose-file message.
        string path = HttpContext.Current.Server.MapPath("..//TempPhotos//XS_" + Session.SessionID + Path.GetExtension(fileExtension));
        if (File.Exists(path))
        {
            // HDR=YES takes the first sheet row as column names rather than data, and IMEX=1 reads
            // mixed columns as text.
            using (OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;data source=" + path +
                ";Extended Properties='Excel 8.0;HDR=YES;ImportMixedTypes=text;imex=1'"))
            {
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = con;
                    // Any ']' in the sheet name is dropped because the name sits inside brackets,
                    // and $ is appended to address the worksheet.
                    cmd.CommandText = "Select * From [" + (sheetName ?? "").Replace("]", "") + "$]";
                    OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    int i = dt.Rows.Count;
                    if (i > 0)
                    {
                        string[] phnArr = new string[i];
                        string[] rollArr = new string[i];
                        int n = 0;
                        // Column index 1 holds the phone and index 2 the roll number; rows without
                        // a phone are skipped, so with 5 rows and 2 blank phones n ends at 3 and
                        // the last two array slots stay null.
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr[1] != DBNull.Value && dr[1].ToString() != "")
                            {
                                phnArr[n] = dr[1].ToString().Trim();
                                
                                if (dr[2] != DBNull.Value && dr[2].ToString() != "")
                                {
                                    rollArr[n] = dr[2].ToString();
                                }                                
                                n++;
                            }
                        }                        
                        {
                            SMSProcess sms = new SMSProcess();
                            errMsg = sms.SendSMSByInternet(phnArr, rollArr, message);                           
                        }
                    }
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                }
            }
            // The file is deleted after the attempt even when reading or sending threw, because
            // the exception is caught inside the using block.
            File.Delete(path);
        }
        else
            errMsg = "Choose an Excel file (.xls or .xlsx)";
        return errMsg;        
    }
}
