using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Npgsql;

namespace NsCAPDAL
{
    /// <summary>Stores the monthly attendance percentages of an attendance sheet.</summary>
    public class AttendanceUploadDAL : CAPDAL
    {
        /// <summary>
        /// The sheet (of the workbook in fileBytes) holds a roll number in its second column and the percentage in
        /// its last, under a heading row and the class row; each student's percentage of the month is stored.
        /// Answers how many were stored, or why none were.
        /// </summary>
        public string UploadAttendance(string month, int year, byte[] fileBytes, string uploadedBy, string sheetName)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, fileBytes);
                DataTable sheet = new DataTable();
                OleDbConnection connection = new OleDbConnection("data source=" + path + ";Extended Properties='HDR=YES'");
                connection.Open();
                new OleDbDataAdapter(new OleDbCommand { Connection = connection, CommandText = "Select * From [" + sheetName + "$]" }).Fill(sheet);
                int stored = 0;
                using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
                {
                    con.Open();
                    for (int i = 1; i < sheet.Rows.Count; i++)
                        stored += Command(con, "Insert Into tblMonthlyAttendance (RollNo, AttMonth, AttYear, Percentage) Select RollNo, @p1, @p2, @p3"
                            + " From tblRollNumbers Where RollNo = @p0 On Conflict (RollNo, AttMonth, AttYear) Do Update Set Percentage = Excluded.Percentage",
                            new object[] { sheet.Rows[i][1].ToString().Trim(), month, year, Convert.ToDecimal(sheet.Rows[i][sheet.Columns.Count - 1]) }).ExecuteNonQuery();
                }
                return "Attendance of " + month + " " + year + " stored for " + stored + " student(s)";
            }
            catch (Exception ex)
            {
                return "<span class='style24'>" + System.Web.HttpUtility.HtmlEncode(ex.Message) + "</span>";
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
