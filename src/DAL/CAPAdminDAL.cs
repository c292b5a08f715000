using System;
using System.Data;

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
    }
}
