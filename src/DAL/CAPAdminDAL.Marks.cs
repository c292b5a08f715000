using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NsCAPDAL
{
    // The marks and attendance reports of marksnattendance and markssms.
    public partial class CAPAdminDAL
    {
        // A class's students on the rolls (section 0: all), their own and parents' mobiles, lab batch (at least 1) and room.
        const string ReportStudents = "Select s.StudentId, r.RollNo, s.StudentName, s.MobileNumber, p.MobileNumber As FatherMobileNumber, p.MotherMobileNumber,"
            + " Greatest(r.LabBatchId, 1) As BatchId, Coalesce(s.RoomNo, '-') As RoomNo"
            + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
            + " Where r.StudentStatus = 'R' And r.BranchId = @p1 And r.SemesterId = @p2 And (@p3 = 0 Or r.SectionId = @p3) Order By r.RollNo";

        const string ClassSubjects = "Select SubjectId, ShortForm, ShortForm As ShortName, SubjectType, SubjectCode, IntMaxMarks From tblSubjects"
            + " Where CourseId = @p0 And BranchId = @p1 And SemesterId = @p2 Order By SubjectId";

        /// <summary>An internal exam's marks of a class: the subjects, the students, the exam's maximum marks, the marks by roll number.</summary>
        public DataSet GetInternalMarks(int courseId, int branchId, int semesterId, int sectionId, int examId, ref string msg)
        {
            return GetDataSet(ClassSubjects + ";" + ReportStudents + ";"
                + "Select TheoryMarks, LabMarks From tblInternalExams Where ExamId = @p4;"
                + "Select r.RollNo, x.SubjectId, m.Marks From tblInternalMarks m Join tblExamSubjects x On x.SerialNo = m.SerialNo"
                + " Join tblRollNumbers r On r.StudentId = m.StudentId Where x.ExamId = @p4 And x.BranchId = @p1 And x.SemesterId = @p2",
                courseId, branchId, semesterId, sectionId, examId);
        }

        /// <summary>An internal exam's marks by sitting (subject 0: all), then the class's students (lab batch 0: all).</summary>
        public DataSet GetInternalExamMarks(int courseId, int branchId, int semesterId, int sectionId, int subjectId, int examId, int batchId)
        {
            return GetDataSet("Select x.SerialNo, x.SubjectId, m.StudentId, m.Marks From tblExamSubjects x Join tblInternalMarks m On m.SerialNo = x.SerialNo"
                + " Where x.ExamId = @p5 And x.BranchId = @p1 And x.SemesterId = @p2 And (@p4 = 0 Or x.SubjectId = @p4);"
                + "Select s.StudentId, r.RollNo, s.StudentName From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId"
                + " Where r.StudentStatus = 'R' And r.CourseId = @p0 And r.BranchId = @p1 And r.SemesterId = @p2 And (@p3 = 0 Or r.SectionId = @p3)"
                + " And (@p6 = 0 Or r.LabBatchId = @p6) Order By r.RollNo", courseId, branchId, semesterId, sectionId, subjectId, examId, batchId);
        }

        // The periods a class was taught between two dates, and who missed each.
        DataSet ClassPeriods(int courseId, int branchId, int semesterId, int sectionId, string fromDate, string toDate)
        {
            const string periods = " From tblPeriodAttendance a Where a.BranchId = @p1 And a.SemesterId = @p2 And (@p3 = 0 Or a.SectionId = @p3)"
                + " And a.DOA Between @p4::date And @p5::date";
            return GetDataSet(ClassSubjects + ";" + ReportStudents + ";"
                + "Select a.AttendanceId, a.DOA, a.SubjectId, a.BatchId" + periods + ";"
                + "Select ab.AttendanceId, ab.StudentId From tblPeriodAbsentees ab Where ab.AttendanceId In (Select a.AttendanceId" + periods + ");"
                + "Select e.StudentId, e.ElectiveId From tblElectiveStudents e Join tblSubjects t On t.SubjectId = e.ElectiveId Where t.BranchId = @p1 And t.SemesterId = @p2",
                courseId, branchId, semesterId, sectionId, fromDate, toDate);
        }

        static DataTable NewTable(params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column, column == "MonthNYear" || column == "Subject" ? typeof(string) : typeof(int));
            return table;
        }

        // A data set of the tables in the order given.
        static DataSet Answer(params DataTable[] tables)
        {
            DataSet ds = new DataSet();
            for (int i = 0; i < tables.Length; i++)
            {
                DataTable table = tables[i].DataSet == null ? tables[i] : tables[i].Copy();
                table.TableName = "Table" + i;
                ds.Tables.Add(table);
            }
            return ds;
        }

        // How many of the periods a student was present in: those of the subject held for the whole class or their batch.
        static int Attended(IEnumerable<DataRow> periods, DataTable absentees, DataRow student)
        {
            int attended = 0;
            foreach (DataRow period in periods)
                if (Convert.ToInt32(period["BatchId"]) == 0 || period["BatchId"].Equals(student["BatchId"]))
                    attended += absentees.Select("AttendanceId=" + period["AttendanceId"] + " And StudentId=" + student["StudentId"]).Length == 0 ? 1 : 0;
            return attended;
        }

        /// <summary>
        /// A class's attendance of a month (monthNYear MM/yyyy; "" till now): the students by lab batch (0), the classes
        /// held by month with a column per subject (1), each student's classes attended by month likewise (2), the subjects
        /// (3), the lab periods each batch had (4), and the students whose classes held differ from the class's (5).
        /// </summary>
        public DataSet ShowMonthlyAttendance(int courseId, int branchId, int semesterId, int sectionId, string monthNYear, ref int batchCount)
        {
            DateTime from = new DateTime(2000, 1, 1), to = DateTime.MaxValue.Date;
            if (!string.IsNullOrEmpty(monthNYear))
            {
                from = DateTime.ParseExact(monthNYear, "MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                to = from.AddMonths(1).AddDays(-1);
            }
            DataSet source = ClassPeriods(courseId, branchId, semesterId, sectionId, from.ToString("yyyy-MM-dd"), to.ToString("yyyy-MM-dd"));
            DataTable subjects = source.Tables[0], students = source.Tables[1], periods = source.Tables[2], absentees = source.Tables[3];
            string[] columns = subjects.Rows.Cast<DataRow>().Select(s => s["ShortForm"].ToString()).ToArray();
            DataTable held = NewTable(new[] { "SerialNo", "MonthNYear" }.Concat(columns).ToArray());
            DataTable attended = NewTable(new[] { "StudentId", "SerialNo" }.Concat(columns).ToArray());
            DataTable labs = NewTable("SubjectId", "BatchId", "NoOfPeriods");
            foreach (var month in periods.Rows.Cast<DataRow>().GroupBy(p => Convert.ToDateTime(p["DOA"]).ToString("yyyyMM")).OrderBy(g => g.Key))
            {
                DataRow heldRow = held.Rows.Add(int.Parse(month.Key), month.Key.Substring(4) + "/" + month.Key.Substring(0, 4));
                foreach (DataRow subject in subjects.Rows)
                    heldRow[subject["ShortForm"].ToString()] = month.Count(p => p["SubjectId"].Equals(subject["SubjectId"]) && Convert.ToInt32(p["BatchId"]) == 0);
                foreach (DataRow student in students.Rows)
                {
                    DataRow row = attended.Rows.Add(student["StudentId"], heldRow["SerialNo"]);
                    foreach (DataRow subject in subjects.Rows)
                        row[subject["ShortForm"].ToString()] = Attended(month.Where(p => p["SubjectId"].Equals(subject["SubjectId"])), absentees, student);
                }
            }
            foreach (DataRow lab in subjects.Select("SubjectType='L'"))
                foreach (var batch in periods.Select("SubjectId=" + lab["SubjectId"]).GroupBy(p => p["BatchId"]))
                    labs.Rows.Add(lab["SubjectId"], batch.Key, batch.Count());
            batchCount = students.Rows.Cast<DataRow>().Select(s => Convert.ToInt32(s["BatchId"])).DefaultIfEmpty(0).Max();
            return Answer(students, held, attended, subjects, labs, NewTable("StudentId", "RefNo", "Subject", "ClassesHeld"));
        }

        /// <summary>
        /// A class's attendance between two dates: the subjects (0), the classes held by subject and batch (1), students'
        /// own classes held where they differ (2), the students (3), their classes attended (4), their periods absent (5)
        /// and the students of the electives (6).
        /// </summary>
        public DataSet GetClassAttendance(int courseId, int branchId, int semesterId, int sectionId, string fromDate, string toDate)
        {
            DataSet source = ClassPeriods(courseId, branchId, semesterId, sectionId, fromDate, toDate);
            DataTable subjects = source.Tables[0], students = source.Tables[1], periods = source.Tables[2], absentees = source.Tables[3];
            DataTable held = NewTable("SubjectId", "BatchId", "HeldCount"), attended = NewTable("StudentId", "SubjectId", "AttendCount");
            DataTable absent = NewTable("StudentId", "AbsentCount");
            foreach (DataRow subject in subjects.Rows)
            {
                DataRow[] taught = periods.Select("SubjectId=" + subject["SubjectId"]);
                foreach (var batch in taught.GroupBy(p => p["BatchId"]))
                    held.Rows.Add(subject["SubjectId"], batch.Key, batch.Count());
                foreach (DataRow student in students.Rows)
                    attended.Rows.Add(student["StudentId"], subject["SubjectId"], Attended(taught, absentees, student));
            }
            foreach (DataRow student in students.Rows)
                absent.Rows.Add(student["StudentId"], absentees.Select("StudentId=" + student["StudentId"]).Length);
            return Answer(subjects, held, NewTable("StudentId", "SubjectId", "HeldCount"), students, attended, absent, source.Tables[4]);
        }

        /// <summary>
        /// A class's external results of a semester (marksSemester): the students (0), the results by subject (1), the
        /// subjects (2), each student's totals (3), and the course's exam system, M marks or G grades (4).
        /// </summary>
        public DataSet GetExternalMarks(int courseId, int branchId, int marksSemester, int semesterId, int sectionId, int batchId)
        {
            return GetDataSet(ReportStudents + ";"
                + "Select x.StudentId, x.SubjectId, x.SemesterId, x.IMarks, x.EMarks, x.Total, x.TotalMaxMarks, x.Credits, x.Grade, x.Result,"
                + " x.FinalGradePoints, t.Credits As SubjectCredits From tblExternalMarks x Join tblSubjects t On t.SubjectId = x.SubjectId"
                + " Where x.SemesterId = @p4 And x.StudentId In (Select r.StudentId From tblRollNumbers r Where r.BranchId = @p1 And r.SemesterId = @p2) Order By x.SubjectId;"
                + "Select SubjectId, ShortForm, SubjectName From tblSubjects Where CourseId = @p0 And BranchId = @p1 And SemesterId = @p4;"
                + "Select StudentId, Sum(Total) As Total, Sum(Credits) As Credits From tblExternalMarks Where SemesterId = @p4 Group By StudentId;"
                + "Select ExamSystem From tblCourses Where CourseId = @p0",
                courseId, branchId, semesterId, sectionId, marksSemester);
        }

        /// <summary>The father's (else the mother's) mobile number of a roll number; 0 when there is none.</summary>
        public long GetParentMobileByRollno(string rollNo)
        {
            object mobile = Scalar("Select Coalesce(NullIf(p.MobileNumber, ''), p.MotherMobileNumber) From tblRollNumbers r Join tblParents p On p.StudentId = r.StudentId"
                + " Where r.RollNo = @p0", (rollNo ?? "").Trim());
            long number;
            return mobile != null && long.TryParse(mobile.ToString(), out number) ? number : 0;
        }

        public string fetchMARKSMSTemplate(int templateId)
        {
            return (string)Scalar("Select TemplateText From tblMarkSMSTemplates Where TemplateId = @p0", templateId);
        }

        /// <summary>
        /// A student's latest results in one row: AdmnNo, BranchCode, HeldIn, and for each subject i (1 to 10) Subject,
        /// Internal, External, Total, Final, CreditPoints, SpecialGrpTotal, Grade, with BranchSubject (Y) for the first six.
        /// Marks of -1 read AB. The six branch subjects are all that the message has room for.
        /// </summary>
        public DataRow FetchSubjectWiseSpecialGradeValues(string rollNo)
        {
            DataTable results = GetTable("Select s.AdmissionNo, b.BranchCode, x.HeldIn, t.ShortForm, x.IMarks, x.EMarks, x.Total, x.Credits, x.Grade"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblBranches b On b.BranchId = r.BranchId"
                + " Join tblExternalMarks x On x.StudentId = s.StudentId Join tblSubjects t On t.SubjectId = x.SubjectId"
                + " Where r.RollNo = @p0 And x.SemesterId = (Select Max(SemesterId) From tblExternalMarks Where StudentId = s.StudentId) Order By t.SubjectId",
                (rollNo ?? "").Trim());
            string[] fields = { "Subject", "Internal", "External", "Total", "Final", "CreditPoints", "SpecialGrpTotal", "Grade" };
            DataTable row = new DataTable();
            foreach (string column in new[] { "AdmnNo", "BranchCode", "HeldIn" })
                row.Columns.Add(column);
            for (int i = 1; i <= 10; i++)
                foreach (string field in fields.Concat(i <= 6 ? new[] { "BranchSubject" } : new string[0]))
                    row.Columns.Add(field + i);
            DataRow dr = row.Rows.Add();
            for (int i = 0; i < results.Rows.Count && i < 6; i++)
            {
                DataRow x = results.Rows[i];
                Func<object, string> mark = m => m == DBNull.Value ? "" : Convert.ToInt32(m) < 0 ? "AB" : m.ToString();
                dr["AdmnNo"] = x["AdmissionNo"];
                dr["BranchCode"] = x["BranchCode"];
                dr["HeldIn"] = x["HeldIn"];
                dr["Subject" + (i + 1)] = x["ShortForm"];
                dr["Internal" + (i + 1)] = mark(x["IMarks"]);
                dr["External" + (i + 1)] = mark(x["EMarks"]);
                dr["Total" + (i + 1)] = mark(x["Total"]);
                dr["Final" + (i + 1)] = mark(x["EMarks"]) == "AB" ? "AB" : mark(x["Total"]);
                dr["CreditPoints" + (i + 1)] = x["Credits"];
                dr["SpecialGrpTotal" + (i + 1)] = mark(x["Total"]);
                dr["Grade" + (i + 1)] = x["Grade"];
                dr["BranchSubject" + (i + 1)] = "Y";
            }
            return dr;
        }

        public void SaveSeedSMS(long rollNo, long mobileNo, string message)
        {
            Execute("Insert Into tblSeedSMS (RollNo, MobileNo, Message, SentOn) Values (@p0, @p1, @p2, @p3)", rollNo, mobileNo, message, General.ConvertUTCTimeToIndianTime());
        }

        public void LogMessage(string source, string message)
        {
            Execute("Insert Into tblAppLog (Source, Message, LoggedOn) Values (@p0, @p1, @p2)", source, message, General.ConvertUTCTimeToIndianTime());
        }
    }
}
