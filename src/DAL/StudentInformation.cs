/*
 * Set StudentId first; getStudentDetails reads it when called, and left unset it is 0.
 */
using System.Data;

namespace NsCAPDAL
{
    /// <summary>A student's details (by StudentId): the student with the parents' mobile numbers.</summary>
    public class StudentInformation : CAPDAL
    {
        public int StudentId { get; set; }

        public DataSet getStudentDetails()
        {
            // A student without a tblParents row still appears, with both parent numbers as
            // DBNull.
            return GetDataSet("Select s.StudentId, r.RollNo, s.StudentName, s.MobileNumber, p.MobileNumber As FatherMobileNumber, p.MotherMobileNumber"
                + " From tblStudents s Join tblRollNumbers r On r.StudentId = s.StudentId Left Join tblParents p On p.StudentId = s.StudentId"
                + " Where s.StudentId = @p0", StudentId);
        }
    }
}
