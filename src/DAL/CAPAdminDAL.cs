/*
 * Serves the admin pages' PostgreSQL reads and writes through Npgsql. Most methods build one SQL
 * string whose @p0, @p1 and later placeholders are filled, in order, from the arguments they pass
 * to the inherited GetTable, GetDataSet, Execute or Command helpers. Several statements joined by
 * ";" come back as one table per statement, in the same order. A filter written "(@pN = 0 Or
 * column = @pN)" means a 0 argument selects everything. A few methods chain steps on their own
 * open connection, and two of them wrap their writes in one transaction. Timestamps come from
 * General.ConvertUTCTimeToIndianTime.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPAdminDAL : CAPDAL
    {
        // The employees and students that the sign-in stand-in offers.
        public DataTable GetSignInUsers()
        {
            // Union All matches the two selects by position, so students fill LevelId with '' and
            // DepartmentId with Null. Order By 1, 3 sorts by UserType and then by code, which puts
            // every Employee row before the Student rows.
            return GetTable("Select 'Employee' As UserType, EmployeeId As UserId, EmployeeCode As UserCode, EmployeeName As UserName, LevelId, DepartmentId From tblEmployees"
                + " Union All Select 'Student', s.StudentId, r.RollNo, s.StudentName, '', Null From tblStudents s Join tblRollNumbers r On r.StudentId = s.StudentId Order By 1, 3");
        }

        // Groups and their members share tblGroups: a member is a row whose ParentId is its group.
        public DataTable GetGroups()
        {
            // A group is a row with no ParentId. Its members are the rows that GetMembers reads
            // under it.
            return GetTable("Select GroupId, GroupName From tblGroups Where ParentId Is Null Order By GroupName");
        }

        public DataTable GetMembers(int groupId)
        {
            // For a member row, GroupName holds the member's own name, and Mobile holds the
            // number.
            return GetTable("Select GroupId, GroupName, Mobile From tblGroups Where ParentId = @p0 Order By GroupName", groupId);
        }

        public string InsertUpdateGroup(int groupId, string groupName)
        {
            // A positive groupId renames that group, and anything else inserts a new one. The
            // answer says saved even when the update matched no row.
            if (groupId > 0)
                Execute("Update tblGroups Set GroupName = @p1 Where GroupId = @p0", groupId, groupName);
            else
                Execute("Insert Into tblGroups (GroupName) Values (@p0)", groupName);
            return "Group " + groupName + " saved";
        }

        public string InsertUpdateMember(int memberId, string memberName, int groupId, string mobileNo)
        {
            // A positive memberId updates the name and mobile but leaves the member's ParentId as
            // it was. Otherwise a new row is inserted under groupId.
            if (memberId > 0)
                Execute("Update tblGroups Set GroupName = @p1, Mobile = @p2 Where GroupId = @p0", memberId, memberName, mobileNo);
            else
                Execute("Insert Into tblGroups (GroupName, ParentId, Mobile) Values (@p0, @p1, @p2)", memberName, groupId, mobileNo);
            return "Member " + memberName + " saved";
        }

        public string DeleteGroupMember(int groupId)
        {
            // The Or removes the row and every row whose ParentId is that id. Deleting a group
            // therefore takes its members with it, and the row count includes them.
            int rows = Execute("Delete From tblGroups Where GroupId = @p0 Or ParentId = @p0", groupId);
            return rows > 0 ? "Deleted" : "Nothing to delete";
        }

        public DataTable GetDepartments(int departmentId)
        {
            // A departmentId of 0 lists every department, which is how FillDepartments calls it.
            return GetTable("Select DepartmentId, DepartmentName From tblDepartments Where @p0 = 0 Or DepartmentId = @p0 Order By DepartmentName", departmentId);
        }

        /// <summary>The courses; withClasses adds their branches and semesters as the second and third tables.</summary>
        public DataTableCollection GetCourses(bool withClasses)
        {
            // With withClasses false, the collection holds only the courses table. With true, it
            // holds three tables: courses, branches and semesters. Branches and semesters each
            // carry CourseId so they can be filtered by course.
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
            // The time is read once so that the date (DOS) and time-of-day (TOS) columns come from
            // the same instant. The log reports add them back together as DOS + TOS.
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
            // This returns the whole log between the dates, as a DataSet with one table.
            return GetDataSet(SMSLogSelect + " Order By 4", fromDate, toDate);
        }

        public DataTable ShowSMSLogbyStudent(string fromDate, int courseId, int branchId, int semesterId, string toDate)
        {
            // Filtering on r.CourseId keeps only log rows whose Code matched a roll number, which
            // drops messages sent to employees. A branch or semester of 0 means all.
            return GetTable(SMSLogSelect + " And r.CourseId = @p2 And (@p3 = 0 Or r.BranchId = @p3) And (@p4 = 0 Or r.SemesterId = @p4) Order By r.RollNo, 4",
                fromDate, toDate, courseId, branchId, semesterId);
        }

        public DataTable ShowSMSLogbyStudent(string fromDate, string rollNo, string toDate)
        {
            // The rows are the messages logged under this roll number between the dates.
            return GetTable(SMSLogSelect + " And r.RollNo = @p2 Order By 4", fromDate, toDate, rollNo);
        }

        public DataTable ShowSMSLogbyStaff(string fromDate, int deptId, string toDate)
        {
            // The e.EmployeeId Is Not Null test keeps only messages whose Code matched an employee
            // code. A deptId of 0 covers every department. Rows are ordered by employee code, then
            // by time.
            return GetTable(SMSLogSelect + " And e.EmployeeId Is Not Null And (@p2 = 0 Or e.DepartmentId = @p2) Order By e.EmployeeCode, 4", fromDate, toDate, deptId);
        }

        public DataTable ShowSMSLogbyStaff(string fromDate, string empCode, string toDate)
        {
            // The rows are the messages logged under one employee code between the dates.
            return GetTable(SMSLogSelect + " And e.EmployeeCode = @p2 Order By 4", fromDate, toDate, empCode);
        }

        /// <summary>Runs a batch of statements written one after another (the way the SQL of clearsmslog is), in one transaction.</summary>
        public string DeleteSMSLogs(string sql)
        {
            // Affected rows are summed across all statements, so the answer counts every deletion
            // in the batch.
            int rows = 0;
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                // The commit comes only after every statement has run. An exception leaves the
                // transaction uncommitted when it is disposed, so none of the batch takes effect.
                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    // The lookahead splits just before each whole-word "Delete From", "Insert
                    // Into" or "Update" followed by whitespace, and keeps the keyword with its
                    // statement. For example, "Delete From a Where x=1; Delete From b" yields an
                    // empty piece, then "Delete From a Where x=1; ", then "Delete From b".
                    // "UpdatedOn" causes no split because whitespace must follow the keyword.
                    foreach (string statement in Regex.Split(sql, @"(?=\b(?:Delete\s+From|Insert\s+Into|Update)\s)", RegexOptions.IgnoreCase))
                        if (statement.Trim().Length > 0)
                            rows += Command(con, statement, new object[0]).ExecuteNonQuery();
                    tran.Commit();
                }
            }
            // Zero rows across the whole batch reads as nothing in the dates, whatever the
            // statements were.
            return rows > 0 ? rows + " SMS log entries deleted" : "No SMS log entries in the given dates";
        }

        /// <summary>SMS sent between two dates, counted by department ('D') or by employee ('E').</summary>
        public DataTable GetSMSSentCount(char reportBy, string fromDate, string toDate)
        {
            // 'D' inner-joins departments, so senders without a department are not counted. Any
            // other reportBy counts by employee and left-joins departments, so DeptName may be
            // null. Both orders sort on the sender's name.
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
            // reportBy picks the column compared with @p2: DepartmentId for 'D', EmployeeId for
            // any other value. The send time is formatted as day-month-year with a 12-hour clock
            // and AM or PM.
            return GetTable("Select l.Code, l.MobileNo, l.SendingMessage, to_char(l.DOS + l.TOS, 'DD-MM-YYYY HH12:MI AM') As SentDate, l.SendStatus As SentStatus"
                + " From tblSMSLog l Join tblEmployees e On e.EmployeeId = l.SenderId"
                + " Where l.DOS Between @p0::date And @p1::date And " + (reportBy == 'D' ? "e.DepartmentId" : "e.EmployeeId") + " = @p2 Order By l.DOS, l.TOS",
                fromDate, toDate, senderId);
        }

        // Complaints and suggestions: PostedBy 'S' (a student's StudentId) or 'E' (an employee's EmployeeId).
        static string SavePost(string table, char postedBy, int userId, string description)
        {
            // The table name is concatenated into the SQL. In the code shown, only the four
            // wrappers below call this method, passing tblComplaints or tblSuggestions. The poster
            // type is stored as a one-character string.
            Execute("Insert Into " + table + " (PostedBy, PostedById, StrDescription, PostedOn) Values (@p0, @p1, @p2, @p3)",
                postedBy.ToString(), userId, description, General.ConvertUTCTimeToIndianTime());
            // Any table other than tblComplaints is reported as a suggestion.
            return (table == "tblComplaints" ? "Complaint" : "Suggestion") + " submitted";
        }

        /// <summary>
        /// The four wrappers fix the table and the poster type ('S' for a StudentId, 'E' for an
        /// EmployeeId).
        /// </summary>
        public string SaveStudentComplaint(int studentId, string complaint) { return SavePost("tblComplaints", 'S', studentId, complaint); }

        public string SaveEmployeeComplaint(int employeeId, string complaint) { return SavePost("tblComplaints", 'E', employeeId, complaint); }

        public string SaveStudentSuggestion(int studentId, string suggestion) { return SavePost("tblSuggestions", 'S', studentId, suggestion); }

        public string SaveEmployeeSuggestion(int employeeId, string suggestion) { return SavePost("tblSuggestions", 'E', employeeId, suggestion); }

        static DataSet GetPosts(string postedBy, int userId)
        {
            // {0} receives the table name. Both statements share @p0 (poster type) and @p1 (poster
            // id) and list the highest SerialNo first.
            const string select = "Select to_char(PostedOn, 'DD-MM-YYYY') As PostedOn, StrDescription From {0} Where PostedBy = @p0 And PostedById = @p1 Order By SerialNo Desc;";
            // The result holds two tables in a fixed order: complaints as Tables[0] and
            // suggestions as Tables[1].
            return GetDataSet(string.Format(select, "tblComplaints") + string.Format(select, "tblSuggestions"), postedBy, userId);
        }

        /// <summary>A student's complaints, then suggestions.</summary>
        public DataSet GetStudentComplaintsAndSuggestions(int studentId) { return GetPosts("S", studentId); }

        /// <summary>An employee's complaints, then suggestions.</summary>
        public DataSet GetEmployeeComplaintsAndSuggestions(int employeeId) { return GetPosts("E", employeeId); }

        /// <summary>Everyone's complaints, then suggestions, posted between two dates, with who posted them.</summary>
        public DataSet GetAllCompalintsAndSuggestions(string fromDate, string toDate)
        {
            // Putting the PostedBy test inside each Left Join's On stops a student id from
            // matching an employee with the same number, and the reverse. Coalesce then takes
            // whichever side matched. The dates are cast to timestamps, so a toDate with no time
            // means midnight at its start, and posts made later that day fall outside the range.
            const string select = "Select p.SerialNo, p.PostedBy, Coalesce(r.RollNo, e.EmployeeCode) As Code, Coalesce(s.StudentName, e.EmployeeName) As PersonName,"
                + " to_char(p.PostedOn, 'DD-MM-YYYY') As PostedOn, p.StrDescription From {0} p"
                + " Left Join tblStudents s On p.PostedBy = 'S' And s.StudentId = p.PostedById Left Join tblRollNumbers r On r.StudentId = s.StudentId"
                + " Left Join tblEmployees e On p.PostedBy = 'E' And e.EmployeeId = p.PostedById"
                + " Where p.PostedOn Between @p0::timestamp And @p1::timestamp Order By p.PostedOn;";
            return GetDataSet(string.Format(select, "tblComplaints") + string.Format(select, "tblSuggestions"), fromDate, toDate);
        }

        public string DeleteComplaintOrSuggestion(string sql)
        {
            // This runs the statement exactly as the caller passes it. Any affected row counts as
            // deleted.
            return Execute(sql) > 0 ? "Deleted" : "Not found";
        }

        /// <summary>The GSM modem's port, baud rate and timeout.</summary>
        public int[] GetModemData()
        {
            // Only the first settings row is read. An empty table throws here, and a null in any
            // column throws in the conversions below.
            DataRow dr = GetTable("Select PortNo, BaudRate, Timeout From tblModemSettings").Rows[0];
            // The array order is fixed for callers: [0] port, [1] baud rate, [2] timeout.
            return new int[] { Convert.ToInt32(dr["PortNo"]), Convert.ToInt32(dr["BaudRate"]), Convert.ToInt32(dr["Timeout"]) };
        }

        /// <summary>A first "-Select-" item, then the departments.</summary>
        public void FillDepartments(DropDownList ddl)
        {
            // Clearing first lets a page refill the list on every postback without duplicating
            // items. The prompt's value "0" matches the "0 means all or none" convention used by
            // the queries.
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("-Select-", "0"));
            foreach (DataRow dr in GetDepartments(0).Rows)
                ddl.Items.Add(new ListItem(dr["DepartmentName"].ToString(), dr["DepartmentId"].ToString()));
        }

        // A class's students (0 for branch, semester or section: all) with their parent's mobile, their own e-mail and caste.
        const string StudentSelect = "Select s.StudentId, r.RollNo, s.StudentName, p.MobileNumber, s.EmailId, c.CasteName As Caste, r.CourseId, r.BranchId, r.SemesterId, r.SectionId"
            + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
            + " Left Join tblCastes c On c.CasteId = s.CasteId"
            + " Where r.CourseId = @p0 And (@p1 = 0 Or r.BranchId = @p1) And (@p2 = 0 Or r.SemesterId = @p2) And (@p3 = 0 Or r.SectionId = @p3)";

        /// <summary>The students of a class whose status is studentStatus (R on the rolls, D detained).</summary>
        public DataTable GetStudentsByCourseBranch(int courseId, int branchId, int semesterId, int sectionId, char studentStatus)
        {
            // The status is bound as a one-character string and compared with r.StudentStatus. The
            // section and other filters follow StudentSelect's 0-means-all rule.
            return GetTable(StudentSelect + " And r.StudentStatus = @p4 Order By r.RollNo", courseId, branchId, semesterId, sectionId, studentStatus.ToString());
        }

        /// <summary>
        /// The students on the rolls of a class, of a type (A all, H hostellers, D day scholars), of a hostel and room, of a
        /// bus route and halt (0 or "": all), with their own and their father's mobile numbers.
        /// </summary>
        public DataTable GetStudentsByCourseBranch(int courseId, int branchId, int semesterId, char studentType, int hostelId, string roomNo, int routeId, int haltId)
        {
            // 'A' skips the student type test. A null roomNo is bound as "", which skips the room
            // test. Only students on the rolls ('R') are returned.
            return GetTable("Select r.RollNo, s.StudentName, s.MobileNumber, p.MobileNumber As FatherMobileNumber, c.CasteName As Caste"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Left Join tblCastes c On c.CasteId = s.CasteId Where r.StudentStatus = 'R' And r.CourseId = @p0 And (@p1 = 0 Or r.BranchId = @p1)"
                + " And (@p2 = 0 Or r.SemesterId = @p2) And (@p3 = 'A' Or s.StudentType = @p3) And (@p4 = 0 Or s.HostelId = @p4)"
                + " And (@p5 = '' Or s.RoomNo = @p5) And (@p6 = 0 Or s.RouteId = @p6) And (@p7 = 0 Or s.HaltId = @p7) Order By r.RollNo",
                courseId, branchId, semesterId, studentType.ToString(), hostelId, roomNo ?? "", routeId, haltId);
        }

        public DataTable GetCastes()
        {
            return GetTable("Select CasteId, CasteName From tblCastes Order By CasteName");
        }

        /// <summary>A student by roll number with their own and their parent's mobile; message says when there is none.</summary>
        public DataTable GetStudentDetails(string rollNo, ref string message)
        {
            // The roll number is trimmed, and a null one is sent as "", which matches no row.
            DataTable dt = GetTable("Select s.StudentId, r.RollNo, s.StudentName, s.MobileNumber, p.MobileNumber As ParentMobile"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Where r.RollNo = @p0", (rollNo ?? "").Trim());
            // When a student is found, message keeps whatever the caller passed in. Only a miss
            // writes to it.
            if (dt.Rows.Count == 0)
                message = "No student has the roll number " + rollNo;
            return dt;
        }

        /// <summary>The students on the rolls of a branch, semester and section (0: all) with their parents' addresses.</summary>
        public DataTable GetParentsAddress(int branchId, int semesterId, int sectionId)
        {
            // branchId is required here. Only semester and section accept 0 for all.
            return GetTable("Select r.RollNo, s.StudentName, s.Gender, p.FatherName, p.PermanentAddress, p.CorrespondenceAddress"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Where r.StudentStatus = 'R' And r.BranchId = @p0 And (@p1 = 0 Or r.SemesterId = @p1) And (@p2 = 0 Or r.SectionId = @p2) Order By r.RollNo",
                branchId, semesterId, sectionId);
        }

        /// <summary>
        /// Saves a letter or e-mail (sendMode L or E) to the parents of the students in the table; an e-mail is sent
        /// to the parents then, as typed: the body is the letter's HTML, its line breaks as &lt;br/&gt;. Answers "" when all
        /// went, else what went wrong.
        /// </summary>
        public string SaveParentCorrespondence(int serialNo, char sendMode, string subject, string body, string sentDate, DataTable students, string refNo)
        {
            // sentDate must match "dd-MMM-yyyy hh:mm tt" in the invariant culture, or ParseExact
            // throws before anything is written.
            DateTime sent = DateTime.ParseExact(sentDate, "dd-MMM-yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
            // The ids are gathered once because they serve both the link insert and, for e-mails,
            // the parents' address lookup.
            int[] studentIds = new int[students.Rows.Count];
            for (int i = 0; i < studentIds.Length; i++)
                studentIds[i] = Convert.ToInt32(students.Rows[i]["StudentId"]);
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    // Returning SerialNo hands back the new letter's key, which links the students
                    // in the next statement.
                    object serial = Command(con, "Insert Into tblParentLetters (SendMode, Subject, Body, SendDate, RefNo) Values (@p0, @p1, @p2, @p3, @p4) Returning SerialNo",
                        new object[] { sendMode.ToString(), subject, body, sent, refNo }).ExecuteScalar();
                    // Unnest expands the bound integer array into one row per student. An empty
                    // table stores the letter with no students linked.
                    Command(con, "Insert Into tblParentLetterStudents (SerialNo, StudentId) Select @p0, Unnest(@p1)", new object[] { serial, studentIds }).ExecuteNonQuery();
                    // Both inserts commit together. If the second one throws, the transaction is
                    // disposed uncommitted, so no letter is left without its students.
                    tran.Commit();
                }
            }
            // Every mode other than 'E' ends here, after saving, with "".
            if (sendMode != 'E')
                return "";
            // Any(@p0) matches the parents of every student in the array, skipping those with a
            // null e-mail.
            DataTable mailIds = GetTable("Select EmailId From tblParents Where StudentId = Any(@p0) And EmailId Is Not Null", studentIds);
            // Each "<br/>" becomes a newline, and HTML entities are then decoded before sending.
            // No attachments are passed.
            return new GSMCommunication.SMSProcess().SendMailWithAttachment(mailIds, System.Web.HttpUtility.HtmlDecode(body.Replace("<br/>", "\n")), subject, new string[0]);
        }

        public string UpdateParentResponse(int serialNo, int studentId, string parentResponse, string remarks)
        {
            int rows = Execute("Update tblParentLetterStudents Set ParentResponse = @p2, Remarks = @p3 Where SerialNo = @p0 And StudentId = @p1",
                serialNo, studentId, parentResponse, remarks);
            // A zero row count means no letter-and-student pair with these keys exists.
            return rows > 0 ? "Response updated" : "No such letter";
        }

        /// <summary>The detained students of a course and batch (0: all) with their mobile numbers.</summary>
        public DataTable GetDetainedStudents(int courseId, int batch)
        {
            // Only detained ('D') students are returned. A batch of 0 covers every batch of the
            // course.
            return GetTable("Select r.RollNo, s.StudentName, s.MobileNumber As MobileNo From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId"
                + " Where r.StudentStatus = 'D' And r.CourseId = @p0 And (@p1 = 0 Or r.Batch = @p1) Order By r.RollNo", courseId, batch);
        }

        /// <summary>
        /// The fee dues of a class's students in the fee heads listed (comma separated revenue ids): the dues by
        /// student, year and head first, the students with their year of study and parents' numbers second.
        /// </summary>
        public DataSet GetFeeRemainders(int courseId, int branchId, int semesterId, bool excludeScholars, string revenueIds)
        {
            // The list is split on commas with empty entries dropped, so "3,5,,7" gives {3, 5, 7}.
            // A non-numeric entry throws FormatException, and a null list throws as well.
            int[] revenues = Array.ConvertAll(revenueIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
            // One condition is shared by both statements, so the dues and the student list cover
            // the same students. With excludeScholars true, a null Scholarship makes Not (...)
            // null, so such a student is left out as well.
            const string classStudents = " r.StudentStatus = 'R' And r.CourseId = @p0 And (@p1 = 0 Or r.BranchId = @p1) And (@p2 = 0 Or r.SemesterId = @p2)"
                + " And Not (@p3 And s.Scholarship)";
            // The revenue ids are bound as an array and matched with Any(@p4).
            return GetDataSet("Select d.StudentId, d.YearId, v.RevenueName, d.BalanceAmount From tblFeeDues d Join tblRevenues v On v.RevenueId = d.RevenueId"
                + " Where d.RevenueId = Any(@p4) And d.StudentId In (Select s.StudentId From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Where"
                + classStudents + ") Order By d.StudentId, d.YearId, v.RevenueName;"
                + "Select s.StudentId, r.YearId, s.Scholarship, p.MobileNumber As FatherMobileNumber, p.MotherMobileNumber, r.RollNo, s.StudentName"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId Where"
                + classStudents + " Order By r.RollNo",
                courseId, branchId, semesterId, excludeScholars, revenues);
        }

        public DataTable GetRevenues()
        {
            return GetTable("Select RevenueId, RevenueName From tblRevenues Order By RevenueName");
        }

        /// <summary>
        /// A student by roll number with the parent's mobile (first table), and the letters and e-mails sent to
        /// the parent (second); errorMessage says when there is no such student.
        /// </summary>
        public DataSet GetParentsCorrespondenceDetails(string rollNo, ref string errorMessage)
        {
            // The first statement finds the student. The second lists the letters linked to that
            // student, matched through the same roll number.
            DataSet ds = GetDataSet("Select s.StudentId, r.RollNo, s.StudentName, b.BranchName, sm.SemesterName, r.SectionId, p.MobileNumber, p.EmailId"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Left Join tblBranches b On b.BranchId = r.BranchId Left Join tblSemesters sm On sm.SemesterId = r.SemesterId Where r.RollNo = @p0;"
                + "Select l.SerialNo, ls.StudentId, to_char(l.SendDate, 'DD-MM-YYYY') As SendDate, l.Subject,"
                + " Case l.SendMode When 'E' Then 'E-mail' Else 'Letter' End As SendMode, ls.ParentResponse, ls.Remarks"
                + " From tblParentLetters l Join tblParentLetterStudents ls On ls.SerialNo = l.SerialNo"
                + " Join tblRollNumbers r On r.StudentId = ls.StudentId Where r.RollNo = @p0 Order By l.SendDate", (rollNo ?? "").Trim());
            // As with GetStudentDetails, errorMessage changes only when no student has the roll
            // number.
            if (ds.Tables[0].Rows.Count == 0)
                errorMessage = "No student has the roll number " + rollNo;
            return ds;
        }

        public DataSet GetBranches(int courseId)
        {
            // The branches come back as a DataSet with one table.
            return GetDataSet("Select BranchId, BranchName From tblBranches Where CourseId = @p0 Order By BranchName", courseId);
        }

        /// <summary>The passed-out students of a course's batch (branch 0: all) with their own and their parents' mobile numbers.</summary>
        public DataTable GetStudentsList(int batch, int branchId, int courseId)
        {
            // This returns passed-out ('P') students only. The arguments bind in order: batch to
            // @p0, branch to @p1, course to @p2. The batch is required, and a branch of 0 means
            // all.
            return GetTable("Select r.RollNo, s.StudentName, s.MobileNumber, p.MobileNumber As FatherMobileNumber, p.MotherMobileNumber"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Where r.StudentStatus = 'P' And r.CourseId = @p2 And r.Batch = @p0 And (@p1 = 0 Or r.BranchId = @p1) Order By r.RollNo", batch, branchId, courseId);
        }

        /// <summary>
        /// The students on the rolls of a course (batch, branch and section 0: all) with every personal, academic, parents'
        /// and address detail that the students list offers (details), else just their class.
        /// </summary>
        public DataTable GetStudentsList(int batch, int branchId, int courseId, int sectionId, bool details)
        {
            // With details false, only the class columns are selected. NullIf turns a total of 0
            // into null, so the percentage is null instead of a division error. For example, 450
            // obtained of 600 gives 75 after Round(..., 2).
            return GetTable("Select r.RollNo, s.StudentName, c.CourseName As Course, b.BranchName As Branch, sm.SemesterName As Semester, sc.SectionName As Section, r.Batch"
                + (details ? ", s.AdmissionNo, s.Gender, ct.CasteName As Caste, s.Nationality, s.Religion, to_char(s.DateOfBirth, 'DD-MM-YYYY') As Dob,"
                    + " to_char(s.DateOfJoining, 'DD-MM-YYYY') As Doa, s.MobileNumber, s.EmailId, s.EntranceType, s.EAMCETRank, s.SeatType, s.Scholarship,"
                    + " s.IdentificationMarks, s.MotherTongue, s.AdharCardNo, s.RationCardNo, s.PassportNo, s.BankACNo, s.BloodGroup, s.LastStudiedInstitute,"
                    + " e.TBoard, e.TInstitution, e.THtNo, e.TYop, e.TTotalMarks, e.TObtained, Round(e.TObtained * 100 / NullIf(e.TTotalMarks, 0), 2) As Percentage1,"
                    + " e.TGradePoints, e.TGradeLetter, e.IBoard, e.IInstitution, e.IHtNo, e.IYop, e.ITotalMarks, e.IObtained,"
                    + " Round(e.IObtained * 100 / NullIf(e.ITotalMarks, 0), 2) As Percentage2, e.IGradePoints, e.IGradeLetter,"
                    + " e.DBoard, e.DInstitution, e.DHTNo, e.DYOP, e.DTotalMarks, e.DObtained, e.GBoard, e.GInstitution, e.GHtNo, e.GYOP, e.GTotalMarks, e.GObtained,"
                    + " p.FatherName, p.FatherOccupation, p.AnnualIncome, p.MobileNumber As FatherMobileNumber, p.FatherLandlineNumber, p.EmailId As FatherEmailId,"
                    + " p.FatherAadharNo, p.MotherName, p.MotherOccupation, p.MotherMobileNumber, p.MotherEmailId, p.MotherAadharNo,"
                    + " p.PADoorNo, p.PAStreet, p.PVillage, p.PMandal, p.PDistrict, p.PState, p.PAPin, p.PermanentAddress, p.CorrespondenceAddress" : "")
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Join tblCourses c On c.CourseId = r.CourseId"
                + " Left Join tblBranches b On b.BranchId = r.BranchId Left Join tblSemesters sm On sm.SemesterId = r.SemesterId"
                + " Left Join tblSections sc On sc.SectionId = r.SectionId Left Join tblCastes ct On ct.CasteId = s.CasteId"
                + " Left Join tblStudentEducation e On e.StudentId = s.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Where r.StudentStatus = 'R' And r.CourseId = @p2 And (@p0 = 0 Or r.Batch = @p0) And (@p1 = 0 Or r.BranchId = @p1)"
                + " And (@p3 = 0 Or r.SectionId = @p3) Order By r.RollNo", batch, branchId, courseId, sectionId);
        }

        /// <summary>The names of one type that alumni histories pick from (Company, Designation, Course, College, Location).</summary>
        public DataTable GetAlumniLookups(string lookupType)
        {
            // Only the names of the given type are returned, sorted by name.
            return GetTable("Select LookupId, LookupName From tblAlumniLookups Where LookupType = @p0 Order By LookupName", lookupType);
        }

        // The history rows with the names of what they pick.
        const string AlumniHistorySelect = " From tblAlumniHistory h Left Join tblAlumniLookups co On co.LookupId = h.CompanyId"
            + " Left Join tblAlumniLookups de On de.LookupId = h.DesignationId Left Join tblAlumniLookups hc On hc.LookupId = h.HigherCourseId"
            + " Left Join tblAlumniLookups cl On cl.LookupId = h.CollegeId Left Join tblAlumniLookups lo On lo.LookupId = h.LocationId";

        /// <summary>A student by roll number (first table) and their history (second); msg says when there is no such student.</summary>
        public DataSet GetAlumniHistory(string rollNo, out string msg)
        {
            DataSet ds = GetDataSet("Select s.StudentId, s.StudentName, c.CourseName, b.BranchName As Branch, s.MobileNumber, s.EmailId, p.FatherName,"
                + " p.MobileNumber As FatherMobileNumber From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId"
                + " Join tblCourses c On c.CourseId = r.CourseId Left Join tblBranches b On b.BranchId = r.BranchId"
                + " Left Join tblParents p On p.StudentId = s.StudentId Where r.RollNo = @p0;"
                + "Select h.SerialNo, to_char(h.JoinDate, 'DD/MM/YYYY') As JoinDate, h.PresentStatus, h.CompanyId, co.LookupName As CompanyName,"
                + " h.DesignationId, de.LookupName As Designation, h.Package, h.Experience, h.HigherCourseId As CourseId, hc.LookupName As CourseName,"
                + " h.CollegeId, cl.LookupName As CollegeName, h.LocationId, lo.LookupName As LocationName" + AlumniHistorySelect
                + " Where h.StudentId = (Select StudentId From tblRollNumbers Where RollNo = @p0) Order By h.JoinDate, h.SerialNo", (rollNo ?? "").Trim());
            // Unlike GetStudentDetails, msg is always assigned: empty when the student exists.
            msg = ds.Tables[0].Rows.Count == 0 ? "Invalid roll number " + rollNo : string.Empty;
            return ds;
        }

        // The id of a picked name, or of a name typed anew (added to the lookups); null when neither is given.
        static object LookupId(NpgsqlConnection con, string lookupType, int id, string name)
        {
            // A picked id wins over any typed name. A blank name with no id leaves the column
            // null.
            if (id > 0)
                return id;
            if (string.IsNullOrWhiteSpace(name))
                return null;
            // On Conflict updates the name to itself, so an existing name still returns its
            // LookupId; Do Nothing would return no row. The name is stored as General.ToProperCase
            // gives it.
            return Command(con, "Insert Into tblAlumniLookups (LookupType, LookupName) Values (@p0, @p1) On Conflict (LookupType, LookupName)"
                + " Do Update Set LookupName = Excluded.LookupName Returning LookupId", new object[] { lookupType, General.ToProperCase(name) }).ExecuteScalar();
        }

        /// <summary>Adds (serialNo 0) or edits an entry of a student's history; joinDate is yyyy-MM-dd or "".</summary>
        public string InsertUpdateAlumniHistory(int serialNo, int studentId, char presentStatus, int companyId, string companyName, int designationId,
            string designation, double experience, double package, int courseId, string courseName, int collegeId, string collegeName,
            int locationId, string locationName, string joinDate, int userId)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                // The lookups are resolved, and any new names inserted, on this connection before
                // the history write, outside any transaction. A new name therefore stays even if
                // the write later fails. The array positions map to @p0 to @p11, and serialNo is
                // last as @p11.
                object[] values = { studentId, presentStatus.ToString(), LookupId(con, "Company", companyId, companyName),
                    LookupId(con, "Designation", designationId, designation), experience, package, LookupId(con, "Course", courseId, courseName),
                    LookupId(con, "College", collegeId, collegeName), LookupId(con, "Location", locationId, locationName),
                    joinDate == "" ? (object)null : DateTime.Parse(joinDate, System.Globalization.CultureInfo.InvariantCulture), userId, serialNo };
                // A positive serialNo updates that entry, and otherwise a new one is inserted. The
                // insert never refers to @p11.
                Command(con, serialNo > 0
                    ? "Update tblAlumniHistory Set StudentId = @p0, PresentStatus = @p1, CompanyId = @p2, DesignationId = @p3, Experience = @p4, Package = @p5,"
                        + " HigherCourseId = @p6, CollegeId = @p7, LocationId = @p8, JoinDate = @p9, EnteredBy = @p10 Where SerialNo = @p11"
                    : "Insert Into tblAlumniHistory (StudentId, PresentStatus, CompanyId, DesignationId, Experience, Package, HigherCourseId, CollegeId,"
                        + " LocationId, JoinDate, EnteredBy) Values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)", values).ExecuteNonQuery();
            }
            // The answer is "Saved" whatever number of rows the statement changed.
            return "Saved";
        }

        public string DeleteAlumniHistory(int serialNo)
        {
            // This deletes one history entry by SerialNo and reports "Not found" when none
            // matched.
            return Execute("Delete From tblAlumniHistory Where SerialNo = @p0", serialNo) > 0 ? "Deleted" : "Not found";
        }

        /// <summary>
        /// The alumni whose latest history entry is of a present status (W working, S studying), filtered by course, batch,
        /// branch, company, location, higher course and college (0: all), experience and salary ranges (an end of 0: no end).
        /// </summary>
        public DataTable GetAlumniHistory(char presentStatus, int courseId, int batch, int branchId, int companyId, int locationId, int higherCourseId,
            int collegeId, double startExperience, double endExperience, double startSalary, double endSalary)
        {
            // Distinct On keeps one row per student, the first in its Order By: the latest
            // JoinDate, nulls last, with the higher SerialNo breaking ties. The status test
            // applies to that latest entry only. Null experience or package counts as 0. An end of
            // 0 removes the upper bound, so experience 2 to 0 means at least 2.
            return GetTable("Select r.RollNo, s.StudentName, p.FatherName, s.MobileNumber, p.MobileNumber As FatherMobileNumber, s.EmailId, l.CompanyName,"
                + " l.Designation, l.LocationName, l.Experience, l.Package, l.CourseName, l.CollegeName"
                + " From (Select Distinct On (h.StudentId) h.*, co.LookupName As CompanyName, de.LookupName As Designation,"
                + " hc.LookupName As CourseName, cl.LookupName As CollegeName, lo.LookupName As LocationName" + AlumniHistorySelect
                + " Order By h.StudentId, h.JoinDate Desc Nulls Last, h.SerialNo Desc) l"
                + " Join tblStudents s On s.StudentId = l.StudentId Join tblRollNumbers r On r.StudentId = s.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Where l.PresentStatus = @p0 And (@p1 = 0 Or r.CourseId = @p1) And (@p2 = 0 Or r.Batch = @p2) And (@p3 = 0 Or r.BranchId = @p3)"
                + " And (@p4 = 0 Or l.CompanyId = @p4) And (@p5 = 0 Or l.LocationId = @p5) And (@p6 = 0 Or l.HigherCourseId = @p6) And (@p7 = 0 Or l.CollegeId = @p7)"
                + " And Coalesce(l.Experience, 0) >= @p8 And (@p9 = 0 Or Coalesce(l.Experience, 0) <= @p9)"
                + " And Coalesce(l.Package, 0) >= @p10 And (@p11 = 0 Or Coalesce(l.Package, 0) <= @p11)"
                + " Order By r.RollNo",
                presentStatus.ToString(), courseId, batch, branchId, companyId, locationId, higherCourseId, collegeId, startExperience, endExperience, startSalary, endSalary);
        }

        // A class's students on the rolls (section 0: all) with their parents' numbers and lab batch.
        const string ClassStudents = "Select s.StudentId, r.RollNo, s.StudentName, p.MobileNumber As FatherMobileNumber, p.MotherMobileNumber, r.LabBatchId As BatchId"
            + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
            + " Where r.StudentStatus = 'R' And r.BranchId = @p1 And r.SemesterId = @p2 And (@p3 = 0 Or r.SectionId = @p3)";

        /// <summary>
        /// A class's attendance on a day (dd/MM/yyyy or yyyy-MM-dd): the periods held (0), the absentees of each (1), the
        /// students (2), the class (3), the absentees counted by period (4), the class's subjects (5), each period's subject
        /// (6), each student's periods absent (7) and the students of the electives (8).
        /// </summary>
        public DataSet GetStudentsDayAttendance(int courseId, int branchId, int semesterId, int sectionId, string doa, ref string errMsg)
        {
            // The periods fragment is reused by the first and seventh statements.
            const string periods = " From tblPeriodAttendance a Where a.BranchId = @p1 And a.SemesterId = @p2 And (@p3 = 0 Or a.SectionId = @p3) And a.DOA = @p4::date";
            // The absent fragment joins absentees to their periods so they can be filtered by
            // class and day. It is reused by the second, fifth and eighth statements.
            const string absent = " From tblPeriodAbsentees ab Join tblPeriodAttendance a On a.AttendanceId = ab.AttendanceId"
                + " Where a.BranchId = @p1 And a.SemesterId = @p2 And (@p3 = 0 Or a.SectionId = @p3) And a.DOA = @p4::date";
            // The date goes through General.DateConversion and is cast with ::date. The class
            // statement takes the course, branch and semester as one row each and left-joins the
            // section, so a section of 0 still yields a row with a null SectionName. The Replace
            // works because the periods fragment contains "Where" just once.
            return GetDataSet("Select a.PeriodNo, a.BatchId, a.SubjectId" + periods + " Order By a.PeriodNo;"
                + "Select ab.StudentId, a.PeriodNo" + absent + ";"
                + ClassStudents + " Order By r.RollNo;"
                + "Select c.CourseName, b.BranchName, sm.SemesterName, sc.SectionName From tblCourses c, tblBranches b, tblSemesters sm Left Join tblSections sc On sc.SectionId = @p3"
                + " Where c.CourseId = @p0 And b.BranchId = @p1 And sm.SemesterId = @p2;"
                + "Select a.PeriodNo, Count(*) As Absentees" + absent + " Group By a.PeriodNo Order By a.PeriodNo;"
                + "Select SubjectId, SubjectName, SubjectType From tblSubjects Where CourseId = @p0 And BranchId = @p1 And SemesterId = @p2;"
                + "Select a.PeriodNo, t.SubjectName" + periods.Replace("Where", "Left Join tblSubjects t On t.SubjectId = a.SubjectId Where") + " Order By a.PeriodNo;"
                + "Select ab.StudentId, Count(*) As PeriodsAbsent" + absent + " Group By ab.StudentId;"
                + "Select e.StudentId, e.ElectiveId From tblElectiveStudents e Join tblSubjects t On t.SubjectId = e.ElectiveId"
                + " Where t.BranchId = @p1 And t.SemesterId = @p2",
                courseId, branchId, semesterId, sectionId, General.DateConversion(doa));
        }

        /// <summary>How many sections the students of a course's branch and batch are in (NoOfSections).</summary>
        public DataTable GetBranchSections(int courseId, int branchId, int batch)
        {
            // This counts the distinct sections of on-roll students. It gives 0 when the branch
            // and batch have none.
            return GetTable("Select Count(Distinct SectionId) As NoOfSections From tblRollNumbers Where CourseId = @p0 And BranchId = @p1 And Batch = @p2 And StudentStatus = 'R'",
                courseId, branchId, batch);
        }

        // When the SMS of a class's attendance or marks last went (SendDate "" when never), and who sent them.
        DataTable SMSSendStatus(char smsType, int branchId, int semesterId, int sectionId, int examId, string doa)
        {
            // The Left Join from (Select 1) always yields exactly one row, so "never sent" shows
            // as SendDate "" and a null EmployeeName. Limit 1 takes the latest send. Is Not
            // Distinct From lets a null date match the marks rows, which have no ForDate.
            return GetTable("Select Coalesce(to_char(s.SendDate, 'DD-MM-YYYY HH12:MI AM'), '') As SendDate, e.EmployeeName From (Select 1) x"
                + " Left Join (Select * From tblSMSSendStatus Where SMSType = @p0 And BranchId = @p1 And SemesterId = @p2 And SectionId = @p3 And ExamId = @p4"
                + " And ForDate Is Not Distinct From @p5::date Order By SendDate Desc Limit 1) s On true Left Join tblEmployees e On e.EmployeeId = s.SentBy",
                smsType.ToString(), branchId, semesterId, sectionId, examId, doa == "" ? null : General.DateConversion(doa));
        }

        public DataTable ShowSMSSendStatus(char smsType, int branchId, int semesterId, int sectionId, string doa)
        {
            // Attendance status has no exam, so the exam id is 0.
            return SMSSendStatus(smsType, branchId, semesterId, sectionId, 0, doa);
        }

        public DataTable ShowSMSSendStatus(char smsType, int branchId, int semesterId, int sectionId, int examId)
        {
            // Marks status has no date. The empty string becomes a null ForDate.
            return SMSSendStatus(smsType, branchId, semesterId, sectionId, examId, "");
        }

        /// <summary>Notes that the SMS of a class's day attendance (D, doa) or of an exam's marks (examId) went.</summary>
        public string SaveSMSLog_AttendanceMarks(char smsType, int branchId, int semesterId, int sectionId, int examId, int userId, string doa)
        {
            // An empty doa is stored as null, matching what SMSSendStatus looks up. The method
            // always answers "".
            Execute("Insert Into tblSMSSendStatus (SMSType, BranchId, SemesterId, SectionId, ExamId, ForDate, SentBy, SendDate) Values (@p0, @p1, @p2, @p3, @p4, @p5::date, @p6, @p7)",
                smsType.ToString(), branchId, semesterId, sectionId, examId, doa == "" ? null : General.DateConversion(doa), userId, General.ConvertUTCTimeToIndianTime());
            return "";
        }

        public DataTable GetInternalExams(int courseId, int semesterId)
        {
            return GetTable("Select ExamId, ExamName From tblInternalExams Where CourseId = @p0 And SemesterId = @p1 Order By ExamId", courseId, semesterId);
        }

        /// <summary>A class's subjects; labs: only the labs (L), else the others.</summary>
        public DataTable GetSubjects(int courseId, int branchId, int semesterId, bool labs)
        {
            // The test compares a boolean with @p3, so true keeps type 'L' and false keeps the
            // rest. A null SubjectType makes the test null and appears in neither list.
            return GetTable("Select SubjectId, SubjectName, SubjectType From tblSubjects Where CourseId = @p0 And BranchId = @p1 And SemesterId = @p2"
                + " And (SubjectType = 'L') = @p3 Order By SubjectId", courseId, branchId, semesterId, labs);
        }

        /// <summary>An internal exam's sittings of a class's subjects (subject 0: all) (0), who was absent (1), the students (2).</summary>
        public DataSet GetInternalAttendance(int branchId, int semesterId, int sectionId, int subjectId, int examId)
        {
            // examId is bound first as @p0 and subjectId last as @p4. The sittings fragment is
            // shared by the first two statements.
            const string sittings = " From tblExamSubjects x Where x.ExamId = @p0 And x.BranchId = @p1 And x.SemesterId = @p2 And (@p4 = 0 Or x.SubjectId = @p4)";
            // ClassStudents reads @p1 to @p3 as branch, semester and section, which match the
            // order of this argument list.
            return GetDataSet("Select x.SerialNo, x.SubjectId" + sittings + ";"
                + "Select ab.SerialNo, ab.StudentId From tblExamAbsentees ab Where ab.SerialNo In (Select x.SerialNo" + sittings + ");"
                + ClassStudents + " Order By r.RollNo", examId, branchId, semesterId, sectionId, subjectId);
        }

        /// <summary>The students on the rolls of a branch (by its name) with their parents' numbers.</summary>
        public DataTable ShowStudents(string branchName)
        {
            // The branch is matched by its trimmed name, not by id. A null name is sent as "".
            return GetTable("Select r.RollNo, s.StudentName, p.MobileNumber As FatherMobileNumber, p.MotherMobileNumber"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Join tblBranches b On b.BranchId = r.BranchId"
                + " Left Join tblParents p On p.StudentId = s.StudentId Where r.StudentStatus = 'R' And b.BranchName = @p0 Order By r.RollNo", (branchName ?? "").Trim());
        }
    }
}
