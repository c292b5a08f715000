using System;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    public class CAPEmpDAL : CAPDAL
    {
        const string EmployeeSelect = "Select EmployeeId, EmployeeCode, EmployeeName, CellPhone, EmailId, Designation, DepartmentId From tblEmployees";

        /// <summary>The employees of a department (0: all).</summary>
        public DataSet GetEmployeesList(int deptId)
        {
            return GetDataSet(EmployeeSelect + " Where @p0 = 0 Or DepartmentId = @p0 Order By EmployeeName", deptId);
        }

        /// <summary>The employees of a department (0: all).</summary>
        public DataTable GetEmployeeList(int deptId)
        {
            return GetEmployeesList(deptId).Tables[0];
        }

        /// <summary>The employees of a department (0: all) of one type (T teaching, N non-teaching).</summary>
        public DataTable GetEmployeeList(int deptId, char employeeType)
        {
            return GetTable(EmployeeSelect + " Where (@p0 = 0 Or DepartmentId = @p0) And EmployeeType = @p1 Order By EmployeeName", deptId, employeeType.ToString());
        }

        public DataTable GetEmployeeMessages(string employeeCode)
        {
            return GetTable("Select m.MessageId, s.EmployeeName As Sender, m.Subject, to_char(m.MessageDate, 'DD-MM-YYYY HH12:MI AM') As MessageDate, r.IsOpen"
                + " From tblEmployeeMessages m Join tblEmployeeMessageRecipients r On r.MessageId = m.MessageId"
                + " Join tblEmployees e On e.EmployeeId = r.EmployeeId Join tblEmployees s On s.EmployeeId = m.SenderId"
                + " Where e.EmployeeCode = @p0 And Not r.IsDeleted Order By m.MessageDate Desc", employeeCode);
        }

        /// <summary>
        /// The message (sender, department, subject, text), then its recipients, as one of its recipients opens it (marked
        /// read for that employee unless markRead is false); no rows for an employee whom it was not sent to.
        /// </summary>
        public DataSet GetMessageDetails(int messageId, int employeeId, bool markRead = true)
        {
            if (markRead)
                Execute("Update tblEmployeeMessageRecipients Set IsOpen = true Where MessageId = @p0 And EmployeeId = @p1", messageId, employeeId);
            const string recipient = " And Exists (Select 1 From tblEmployeeMessageRecipients x Where x.MessageId = @p0 And x.EmployeeId = @p1)";
            return GetDataSet("Select s.EmployeeName As SenderName, d.DepartmentName, m.Subject, m.MessageDesc From tblEmployeeMessages m"
                + " Join tblEmployees s On s.EmployeeId = m.SenderId Left Join tblDepartments d On d.DepartmentId = s.DepartmentId Where m.MessageId = @p0" + recipient + ";"
                + "Select e.EmployeeName From tblEmployeeMessageRecipients r Join tblEmployees e On e.EmployeeId = r.EmployeeId"
                + " Where r.MessageId = @p0" + recipient + " Order By e.EmployeeName", messageId, employeeId);
        }

        /// <summary>A message from one employee to the employees whose ids are listed (comma separated).</summary>
        public string InsertEmployeeMessages(int senderId, string subject, string messageDesc, string empIds, string deptIds)
        {
            string[] ids = empIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int[] recipients = Array.ConvertAll(ids, int.Parse);
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    object messageId = Command(con, "Insert Into tblEmployeeMessages (SenderId, Subject, MessageDesc, DeptIds, MessageDate) Values (@p0, @p1, @p2, @p3, @p4) Returning MessageId",
                        new object[] { senderId, subject, messageDesc, deptIds, General.ConvertUTCTimeToIndianTime() }).ExecuteScalar();
                    Command(con, "Insert Into tblEmployeeMessageRecipients (MessageId, EmployeeId) Select @p0, Unnest(@p1) On Conflict Do Nothing",
                        new object[] { messageId, recipients }).ExecuteNonQuery();
                    tran.Commit();
                }
            }
            return "Message sent to " + recipients.Length + " employee(s)";
        }

        /// <summary>Takes the messages whose ids are listed (comma separated) out of one employee's inbox.</summary>
        public string DeleteEmployeeMessage(string messageIds, int employeeId)
        {
            int[] ids = Array.ConvertAll(messageIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
            int rows = Execute("Update tblEmployeeMessageRecipients Set IsDeleted = true Where MessageId = Any(@p0) And EmployeeId = @p1", ids, employeeId);
            return rows + " message(s) deleted";
        }

        /// <summary>Those born on a day of a month: students (strStdOrEmp "S" or "A"), then employees ("E" or "A").</summary>
        public DataSet getStudentAndStatffDetailsByBirthDate(int month, int day, string strStdOrEmp)
        {
            return GetDataSet("Select r.RollNo, s.StudentName, sm.SemesterName, b.BranchName As Branch From tblStudents s"
                + " Join tblRollNumbers r On r.StudentId = s.StudentId Left Join tblSemesters sm On sm.SemesterId = r.SemesterId"
                + " Left Join tblBranches b On b.BranchId = r.BranchId"
                + " Where @p2 In ('S', 'A') And Extract(Month From s.DateOfBirth) = @p0 And Extract(Day From s.DateOfBirth) = @p1 Order By r.RollNo;"
                + "Select e.EmployeeCode, e.EmployeeName, e.Designation, d.DepartmentName From tblEmployees e"
                + " Left Join tblDepartments d On d.DepartmentId = e.DepartmentId"
                + " Where @p2 In ('E', 'A') And Extract(Month From e.DateOfBirth) = @p0 And Extract(Day From e.DateOfBirth) = @p1 Order By e.EmployeeCode",
                month, day, strStdOrEmp);
        }
    }
}
