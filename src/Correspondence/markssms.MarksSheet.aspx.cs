/*
 * Reads a marks sheet uploaded as an Excel file and texts each listed student's marks to a
 * parent's mobile number through an SMS gateway. btnSend_Click checks the extension, saves the
 * upload under a unique temporary name and passes that path, with the exam details typed on the
 * page, to SMSSending. SMSSending loads the named worksheet into a DataTable, matches each row's
 * roll number to the student data returned by CAPAdminDAL, builds one message per row and hands
 * three index-aligned arrays to SMSProcess. All outcomes and errors are written into divReport,
 * and the temporary file is deleted once reading and sending finish.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using GSMCommunication;
using Ajax;

public partial class Correspondence_markssms : System.Web.UI.Page
{
    //This function sends sms and shows the response from the SMS gateway
    private void SMSSending(string examName, string examHeld, string maxMarks, string excelSheetName, string fileName)
    {
        DataTable dtExcel = new DataTable();

        //Connect to excel sheet and transfer to dataTable
        using (OleDbConnection connection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;data source=" + fileName + ";Extended Properties='Excel 12.0;HDR=YES;ImportMixedTypes=text;imex=1'"))
        {
            try
            {
                // If opening or filling fails, the message goes to divReport and dtExcel stays
                // empty, so the sending block below does nothing except delete the file.
                connection.Open();
                OleDbCommand command = new OleDbCommand();
                command.Connection = connection;
                // The sheet name comes from the page with any ']' removed, and '$]' is appended to
                // address the whole worksheet; HDR=YES makes the first row supply the column
                // names.
                command.CommandText = "Select * From [" + excelSheetName.Trim().Replace("]", "") + "$]";
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                adapter.Fill(dtExcel);
            }
            catch (Exception exc)
            {
                divReport.InnerHtml = exc.Message;
            }
        }

        //Read data from dataTable and send SMS
        try
        {
            if (dtExcel != null && dtExcel.Rows.Count > 0)
            {
                // Only the roll number in column 2 of the first data row is passed to
                // ShowStudents; every row is later matched against whatever that call returns.
                string fields = dtExcel.Rows[0][2].ToString();
                CAPAdminDAL objCapAdmin = new CAPAdminDAL();
                DataTable dtStudentDet = objCapAdmin.ShowStudents(fields);
                if (dtStudentDet.Rows.Count > 0)
                {
                    int rows = dtExcel.Rows.Count;
                    // Columns 0 to 2 hold row data (column 1 the student name, column 2 the roll
                    // number); every column from 3 on is a marks column, so a 7-column sheet gives
                    // 4 headers.
                    int cols = dtExcel.Columns.Count - 3;
                    string[] arrHeaders = new string[cols];
                    int iter;
                    string tempHead;
                    //Adding column value
                    for (iter = 3; iter < dtExcel.Columns.Count; iter++)
                    {
                        // Header characters are mapped back, '#' to '.' and '_' to ':', so a
                        // column named "Maths_" reads "Maths:" in the message.
                        tempHead = dtExcel.Columns[iter].ColumnName.Replace('#', '.').Replace('_', ':');
                        arrHeaders[iter - 3] = tempHead;
                    }

                    //Binding the final SMS message and Roll numbers who haven't got proper mobile numbers
                    string[] arrMobNo = new string[rows];
                    // The three arrays share one index per sheet row; a row whose roll number is
                    // not found keeps empty strings in all three.
                    string[] arrSMSText = new string[rows];
                    string[] arrRollNo = new string[rows];
                    int cnt = 0;
                    foreach (DataRow rs in dtExcel.Rows)
                    {
                        arrMobNo[cnt] = "";
                        arrSMSText[cnt] = "";
                        arrRollNo[cnt] = "";
                        DataRow[] dr;
                        dr = dtStudentDet.Select("RollNo='" + rs[2].ToString().Replace("'", "''") + "'");
                        if (dr.Length > 0)
                        {
                            // The roll number is stored even when no mobile number is found,
                            // leaving an entry with an empty mobile number and empty text for that
                            // row.
                            arrRollNo[cnt] = rs[2].ToString();
                            string mobNo = "";
                            // The father's number is used first and the mother's only when the
                            // father's is DBNull.
                            if (dr[0]["FatherMobileNumber"] != (System.DBNull.Value))
                                mobNo = dr[0]["FatherMobileNumber"].ToString();
                            else if (dr[0]["MotherMobileNumber"] != (System.DBNull.Value))
                                mobNo = dr[0]["MotherMobileNumber"].ToString();

                            StringBuilder _sb = new StringBuilder();

                            if (mobNo != "")
                            {
                                for (int j = 0; j < arrHeaders.Length; j++)
                                    _sb.Append(arrHeaders[j] + rs[j + 3] + ", ");
                                arrMobNo[cnt] = mobNo;
                                // Example: with headers "Maths:" and "Physics:" and marks 45 and
                                // 38, the text ends "(Max:50)Maths:45, Physics:38, ".
                                arrSMSText[cnt] = "Dear Parent, " + rs[1].ToString() + " scored the following marks in the " + examName + " conducted in " + examHeld + "(Max:" + maxMarks + ")" + _sb.ToString();
                            }
                        }
                        cnt++;
                    }

                    //Sending the message
                    SMSProcess smsSending = new SMSProcess();
                    // The gateway's response string replaces whatever divReport held.
                    divReport.InnerHtml = smsSending.SendSMSByInternet(arrMobNo, arrRollNo, arrSMSText);
                }
                else // When there are no students with this department
                {
                    divReport.InnerHtml = "No mobile numbers in selected file";
                }
            }
        }
        catch (Exception exc1)
        {
            divReport.InnerHtml = exc1.Message;
        }
        finally // Deleting the excel file after reading
        {
            // Runs on success or failure so uploaded files do not build up in the temporary
            // folder.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        //Closing the window
        System.Web.UI.ScriptManager.RegisterStartupScript(btnSend, btnSend.GetType(),
           "CloseWindow", "<script language='javascript'> _closeDisableWindow(divMain); </script> ", false);

    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        string _tempPath = Server.MapPath("..\\TempPhotos");
        string extn = Path.GetExtension(updFile.PostedFile.FileName);
        // Nothing is saved when the extension fails the Excel check.
        if (!General.IsExcelFile(extn))
        {
            divReport.InnerHtml = "<span class='style24'>Choose an Excel file (.xls or .xlsx)</span>";
            return;
        }
        // The time stamp plus a GUID makes each saved file name unique, so two uploads in the same
        // second do not overwrite each other.
        _tempPath += "\\SMSMarks_" + General.ConvertUTCTimeToIndianTime().ToString("ddMMyyhhmmsstt") + "_" + Guid.NewGuid().ToString("N") + extn;
        try
        {
            updFile.PostedFile.SaveAs(_tempPath);
            SMSSending(txtExam.Value, txtHeld.Value, txtMax.Value, txtSheet.Value, _tempPath);
        }
        catch (Exception exc)
        {
            divReport.InnerHtml = "<span class='style24'>" + exc.Message + "</span>";
        }
    }
}
