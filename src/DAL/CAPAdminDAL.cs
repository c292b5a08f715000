using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Npgsql;

namespace NsCAPDAL
{
    public class CAPAdminDAL : CAPDAL
    {
        // The employees and students that the sign-in stand-in offers.
        public DataTable GetSignInUsers()
        {
            return GetTable("Select 'Employee' As UserType, EmployeeId As UserId, EmployeeCode As UserCode, EmployeeName As UserName, LevelId, DepartmentId From tblEmployees"
                + " Union All Select 'Student', s.StudentId, r.RollNo, s.StudentName, '', Null From tblStudents s Join tblRollNumbers r On r.StudentId = s.StudentId Order By 1, 3");
        }

        // Groups and their members share tblGroups: a member is a row whose ParentId is its group.
        public DataTable GetGroups()
        {
            return GetTable("Select GroupId, GroupName From tblGroups Where ParentId Is Null Order By GroupName");
        }

        public DataTable GetMembers(int groupId)
        {
            return GetTable("Select GroupId, GroupName, Mobile From tblGroups Where ParentId = @p0 Order By GroupName", groupId);
        }

        public string InsertUpdateGroup(int groupId, string groupName)
        {
            if (groupId > 0)
                Execute("Update tblGroups Set GroupName = @p1 Where GroupId = @p0", groupId, groupName);
            else
                Execute("Insert Into tblGroups (GroupName) Values (@p0)", groupName);
            return "Group " + groupName + " saved";
        }

        public string InsertUpdateMember(int memberId, string memberName, int groupId, string mobileNo)
        {
            if (memberId > 0)
                Execute("Update tblGroups Set GroupName = @p1, Mobile = @p2 Where GroupId = @p0", memberId, memberName, mobileNo);
            else
                Execute("Insert Into tblGroups (GroupName, ParentId, Mobile) Values (@p0, @p1, @p2)", memberName, groupId, mobileNo);
            return "Member " + memberName + " saved";
        }

        public string DeleteGroupMember(int groupId)
        {
            int rows = Execute("Delete From tblGroups Where GroupId = @p0 Or ParentId = @p0", groupId);
            return rows > 0 ? "Deleted" : "Nothing to delete";
        }

        public DataTable GetDepartments(int departmentId)
        {
            return GetTable("Select DepartmentId, DepartmentName From tblDepartments Where @p0 = 0 Or DepartmentId = @p0 Order By DepartmentName", departmentId);
        }

        /// <summary>The courses; withClasses adds their branches and semesters as the second and third tables.</summary>
        public DataTableCollection GetCourses(bool withClasses)
        {
            return GetDataSet("Select CourseId, CourseName From tblCourses Order By CourseName;"
                + (withClasses ? "Select BranchId, CourseId, BranchName From tblBranches Order By BranchName;"
                    + "Select SemesterId, CourseId, SemesterName From tblSemesters Order By SemesterId;" : "")).Tables;
        }

        public DataTable GetSections()
        {
            return GetTable("Select SectionId, SectionName From tblSections Order By SectionName");
        }

        public void SaveSMSLog(string code, string mobileNo, string message, string status, object senderId)
        {
            DateTime now = General.ConvertUTCTimeToIndianTime();
            Execute("Insert Into tblSMSLog (Code, MobileNo, SendingMessage, DOS, TOS, SendStatus, SenderId) Values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                code, mobileNo, message, now.Date, now.TimeOfDay, status, senderId);
        }

        // The log's rows as the reports read them: who received (S student, E employee), who sent, when.
        const string SMSLogSelect = "Select l.Code, l.MobileNo, l.SendingMessage, l.DOS + l.TOS As DOS, l.SendStatus, s.EmployeeName As SenderName,"
            + " Case When r.RollNo Is Not Null Then 'S' When e.EmployeeCode Is Not Null Then 'E' End As ReceipType,"
            + " Coalesce(st.StudentName, e.EmployeeName) As ReceipName, e.Designation, e.DepartmentId As DeptId, r.BranchId, r.SemesterId"
            + " From tblSMSLog l Left Join tblEmployees s On s.EmployeeId = l.SenderId"
            + " Left Join tblRollNumbers r On r.RollNo = l.Code Left Join tblStudents st On st.StudentId = r.StudentId"
            + " Left Join tblEmployees e On e.EmployeeCode = l.Code"
            + " Where l.DOS Between @p0::date And @p1::date";

        public DataTable ShowSMSLog(string fromDate, string code, string toDate)
        {
            return GetTable(SMSLogSelect + " And l.Code = @p2 Order By 4", fromDate, toDate, code);
        }

        public DataSet ShowSMSLog(string fromDate, string toDate)
        {
            return GetDataSet(SMSLogSelect + " Order By 4", fromDate, toDate);
        }

        public DataTable ShowSMSLogbyStudent(string fromDate, int courseId, int branchId, int semesterId, string toDate)
        {
            return GetTable(SMSLogSelect + " And r.CourseId = @p2 And (@p3 = 0 Or r.BranchId = @p3) And (@p4 = 0 Or r.SemesterId = @p4) Order By r.RollNo, 4",
                fromDate, toDate, courseId, branchId, semesterId);
        }

        public DataTable ShowSMSLogbyStudent(string fromDate, string rollNo, string toDate)
        {
            return GetTable(SMSLogSelect + " And r.RollNo = @p2 Order By 4", fromDate, toDate, rollNo);
        }

        public DataTable ShowSMSLogbyStaff(string fromDate, int deptId, string toDate)
        {
            return GetTable(SMSLogSelect + " And e.EmployeeId Is Not Null And (@p2 = 0 Or e.DepartmentId = @p2) Order By e.EmployeeCode, 4", fromDate, toDate, deptId);
        }

        public DataTable ShowSMSLogbyStaff(string fromDate, string empCode, string toDate)
        {
            return GetTable(SMSLogSelect + " And e.EmployeeCode = @p2 Order By 4", fromDate, toDate, empCode);
        }

        /// <summary>Runs a batch of statements written one after another (the way the SQL of clearsmslog is), in one transaction.</summary>
        public string DeleteSMSLogs(string sql)
        {
            int rows = 0;
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    foreach (string statement in Regex.Split(sql, @"(?=\b(?:Delete\s+From|Insert\s+Into|Update)\s)", RegexOptions.IgnoreCase))
                        if (statement.Trim().Length > 0)
                            rows += Command(con, statement, new object[0]).ExecuteNonQuery();
                    tran.Commit();
                }
            }
            return rows > 0 ? rows + " SMS log entries deleted" : "No SMS log entries in the given dates";
        }

        /// <summary>SMS sent between two dates, counted by department ('D') or by employee ('E').</summary>
        public DataTable GetSMSSentCount(char reportBy, string fromDate, string toDate)
        {
            return GetTable(reportBy == 'D'
                ? "Select d.DepartmentId As SenderId, d.DepartmentName As SenderName, Count(*) As SMSCount"
                    + " From tblSMSLog l Join tblEmployees e On e.EmployeeId = l.SenderId Join tblDepartments d On d.DepartmentId = e.DepartmentId"
                    + " Where l.DOS Between @p0::date And @p1::date Group By d.DepartmentId, d.DepartmentName Order By 2"
                : "Select e.EmployeeId As SenderId, e.EmployeeName As SenderName, d.DepartmentName As DeptName, Count(*) As SMSCount"
                    + " From tblSMSLog l Join tblEmployees e On e.EmployeeId = l.SenderId Left Join tblDepartments d On d.DepartmentId = e.DepartmentId"
                    + " Where l.DOS Between @p0::date And @p1::date Group By e.EmployeeId, e.EmployeeName, d.DepartmentName Order By 2",
                fromDate, toDate);
        }

        /// <summary>The SMS that one department ('D') or one employee ('E') sent between two dates.</summary>
        public DataTable GetSMSSentDetails(char reportBy, string fromDate, string toDate, int senderId)
        {
            return GetTable("Select l.Code, l.MobileNo, l.SendingMessage, to_char(l.DOS + l.TOS, 'DD-MM-YYYY HH12:MI AM') As SentDate, l.SendStatus As SentStatus"
                + " From tblSMSLog l Join tblEmployees e On e.EmployeeId = l.SenderId"
                + " Where l.DOS Between @p0::date And @p1::date And " + (reportBy == 'D' ? "e.DepartmentId" : "e.EmployeeId") + " = @p2 Order By l.DOS, l.TOS",
                fromDate, toDate, senderId);
        }

        // Complaints and suggestions: PostedBy 'S' (a student's StudentId) or 'E' (an employee's EmployeeId).
        static string SavePost(string table, char postedBy, int userId, string description)
        {
            Execute("Insert Into " + table + " (PostedBy, PostedById, StrDescription, PostedOn) Values (@p0, @p1, @p2, @p3)",
                postedBy.ToString(), userId, description, General.ConvertUTCTimeToIndianTime());
            return (table == "tblComplaints" ? "Complaint" : "Suggestion") + " submitted";
        }

        public string SaveStudentComplaint(int studentId, string complaint) { return SavePost("tblComplaints", 'S', studentId, complaint); }

        public string SaveEmployeeComplaint(int employeeId, string complaint) { return SavePost("tblComplaints", 'E', employeeId, complaint); }

        public string SaveStudentSuggestion(int studentId, string suggestion) { return SavePost("tblSuggestions", 'S', studentId, suggestion); }

        public string SaveEmployeeSuggestion(int employeeId, string suggestion) { return SavePost("tblSuggestions", 'E', employeeId, suggestion); }

        static DataSet GetPosts(string postedBy, int userId)
        {
            const string select = "Select to_char(PostedOn, 'DD-MM-YYYY') As PostedOn, StrDescription From {0} Where PostedBy = @p0 And PostedById = @p1 Order By SerialNo Desc;";
            return GetDataSet(string.Format(select, "tblComplaints") + string.Format(select, "tblSuggestions"), postedBy, userId);
        }

        /// <summary>A student's complaints, then suggestions.</summary>
        public DataSet GetStudentComplaintsAndSuggestions(int studentId) { return GetPosts("S", studentId); }

        /// <summary>An employee's complaints, then suggestions.</summary>
        public DataSet GetEmployeeComplaintsAndSuggestions(int employeeId) { return GetPosts("E", employeeId); }

        /// <summary>Everyone's complaints, then suggestions, posted between two dates, with who posted them.</summary>
        public DataSet GetAllCompalintsAndSuggestions(string fromDate, string toDate)
        {
            const string select = "Select p.SerialNo, p.PostedBy, Coalesce(r.RollNo, e.EmployeeCode) As Code, Coalesce(s.StudentName, e.EmployeeName) As PersonName,"
                + " to_char(p.PostedOn, 'DD-MM-YYYY') As PostedOn, p.StrDescription From {0} p"
                + " Left Join tblStudents s On p.PostedBy = 'S' And s.StudentId = p.PostedById Left Join tblRollNumbers r On r.StudentId = s.StudentId"
                + " Left Join tblEmployees e On p.PostedBy = 'E' And e.EmployeeId = p.PostedById"
                + " Where p.PostedOn Between @p0::timestamp And @p1::timestamp Order By p.PostedOn;";
            return GetDataSet(string.Format(select, "tblComplaints") + string.Format(select, "tblSuggestions"), fromDate, toDate);
        }

        public string DeleteComplaintOrSuggestion(string sql)
        {
            return Execute(sql) > 0 ? "Deleted" : "Not found";
        }

        /// <summary>The GSM modem's port, baud rate and timeout.</summary>
        public int[] GetModemData()
        {
            DataRow dr = GetTable("Select PortNo, BaudRate, Timeout From tblModemSettings").Rows[0];
            return new int[] { Convert.ToInt32(dr["PortNo"]), Convert.ToInt32(dr["BaudRate"]), Convert.ToInt32(dr["Timeout"]) };
        }

        /// <summary>A first "-Select-" item, then the departments.</summary>
        public void FillDepartments(DropDownList ddl)
        {
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("-Select-", "0"));
            foreach (DataRow dr in GetDepartments(0).Rows)
                ddl.Items.Add(new ListItem(dr["DepartmentName"].ToString(), dr["DepartmentId"].ToString()));
        }

        // A class's students (0 for branch, semester or section: all) with their parent's mobile and e-mail.
        const string StudentSelect = "Select s.StudentId, r.RollNo, s.StudentName, p.MobileNumber, p.EmailId, r.CourseId, r.BranchId, r.SemesterId, r.SectionId"
            + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
            + " Where r.CourseId = @p0 And (@p1 = 0 Or r.BranchId = @p1) And (@p2 = 0 Or r.SemesterId = @p2) And (@p3 = 0 Or r.SectionId = @p3)";

        /// <summary>The students of a class whose status is studentStatus (R on the rolls, D detained).</summary>
        public DataTable GetStudentsByCourseBranch(int courseId, int branchId, int semesterId, int sectionId, char studentStatus)
        {
            return GetTable(StudentSelect + " And r.StudentStatus = @p4 Order By r.RollNo", courseId, branchId, semesterId, sectionId, studentStatus.ToString());
        }

        /// <summary>
        /// A student by roll number with the parent's mobile (first table), and the letters and e-mails sent to
        /// the parent (second); errorMessage says when there is no such student.
        /// </summary>
        public DataSet GetParentsCorrespondenceDetails(string rollNo, ref string errorMessage)
        {
            DataSet ds = GetDataSet("Select s.StudentId, r.RollNo, s.StudentName, b.BranchName, sm.SemesterName, r.SectionId, p.MobileNumber, p.EmailId"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Left Join tblBranches b On b.BranchId = r.BranchId Left Join tblSemesters sm On sm.SemesterId = r.SemesterId Where r.RollNo = @p0;"
                + "Select l.SerialNo, ls.StudentId, to_char(l.SendDate, 'DD-MM-YYYY') As SendDate, l.Subject,"
                + " Case l.SendMode When 'E' Then 'E-mail' Else 'Letter' End As SendMode, ls.ParentResponse, ls.Remarks"
                + " From tblParentLetters l Join tblParentLetterStudents ls On ls.SerialNo = l.SerialNo"
                + " Join tblRollNumbers r On r.StudentId = ls.StudentId Where r.RollNo = @p0 Order By l.SendDate", (rollNo ?? "").Trim());
            if (ds.Tables[0].Rows.Count == 0)
                errorMessage = "No student has the roll number " + rollNo;
            return ds;
        }
    }
}
