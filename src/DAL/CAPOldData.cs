/*
 * Fetches the roster and the old marks in one round trip, then turns the tall marks rows (one per
 * student and subject) in memory into wide tables with one column per subject. Each wide row is
 * keyed by StudentId and ExamType ("E", "I", or "C" for credits).
 */
using System;
using System.Data;

namespace NsCAPDAL
{
    /// <summary>Results kept from the exam system used before.</summary>
    public class CAPOldData : CAPDAL
    {
        /// <summary>
        /// A class's old results of a semester (marksSemester): the students (0); each student's external (ExamType E,
        /// -1 absent) and internal (I) marks with a column a subject named ShortForm_SubjectId (1); the credits each
        /// earned in the same columns (2).
        /// </summary>
        public DataSet GetExternalMarks(int courseId, int branchId, int marksSemester, int semesterId, int sectionId, int batchId)
        {
            // Values bind by position: branchId is @p1, semesterId @p2, sectionId @p3 (0 takes
            // every section) and marksSemester @p4. The roster is the class of semesterId, and the
            // marks are those of marksSemester.
            DataSet ds = GetDataSet("Select s.StudentId, r.RollNo, s.StudentName, s.MobileNumber, p.MobileNumber As FatherMobileNumber, p.MotherMobileNumber"
                + " From tblRollNumbers r Join tblStudents s On s.StudentId = r.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Where r.StudentStatus = 'R' And r.BranchId = @p1 And r.SemesterId = @p2 And (@p3 = 0 Or r.SectionId = @p3) Order By r.RollNo;"
                + "Select o.StudentId, o.SubjectId, t.ShortForm, o.ExternalMarks, o.InternalMarks, o.Credits From tblOldExternalMarks o"
                + " Join tblSubjects t On t.SubjectId = o.SubjectId Where o.SemesterId = @p4 And t.BranchId = @p1 Order By o.SubjectId",
                courseId, branchId, semesterId, sectionId, marksSemester);
            DataTable marks = ds.Tables[1];
            DataTable pivot = new DataTable(), credits = new DataTable();
            foreach (DataTable table in new[] { pivot, credits })
            {
                table.Columns.Add("StudentId", typeof(int));
                table.Columns.Add("ExamType");
                // These are the distinct SubjectId/ShortForm pairs in the marks' SubjectId order,
                // so both tables get the same columns in the same order; the columns are untyped,
                // which makes them strings.
                foreach (DataRow subject in marks.DefaultView.ToTable(true, "SubjectId", "ShortForm").Rows)
                    table.Columns.Add(subject["ShortForm"] + "_" + subject["SubjectId"]);
            }
            foreach (DataRow student in ds.Tables[0].Rows)
            {
                // A student with no old marks gets no rows, so the wide tables can hold fewer
                // students than the roster.
                DataRow[] results = marks.Select("StudentId=" + student["StudentId"]);
                if (results.Length == 0)
                    continue;
                // For example, student 12 with marks in two subjects gets (12, "E", …) and (12,
                // "I", …) here and (12, "C", …) in credits; the subjects with no marks row stay
                // DBNull.
                DataRow external = pivot.Rows.Add(student["StudentId"], "E"), internals = pivot.Rows.Add(student["StudentId"], "I");
                DataRow earned = credits.Rows.Add(student["StudentId"], "C");
                foreach (DataRow result in results)
                {
                    string column = result["ShortForm"] + "_" + result["SubjectId"];
                    external[column] = result["ExternalMarks"];
                    internals[column] = result["InternalMarks"];
                    // Credits pass through double, so a stored 4.0 shows as "4", and a NULL shows
                    // as an empty string.
                    earned[column] = result["Credits"] == DBNull.Value ? "" : Convert.ToDouble(result["Credits"]).ToString();
                }
            }
            // The marks table is removed before the two are added, so the returned set reads
            // students, marks, credits.
            ds.Tables.Remove(marks);
            ds.Tables.Add(pivot);
            ds.Tables.Add(credits);
            return ds;
        }
    }
}
