/*
 * Checks the group page end to end: a group is saved, members are added to it, one member is
 * edited and then deleted, and deleting the group removes its members. The database is queried
 * directly for the ids the page needs.
 */
using Xunit;

namespace CAP.Tests
{
    public class GroupsTests
    {
        [Fact]
        public void GroupTakesMembersWhoAreEditedAndDeletedWithIt()
        {
            var page = new Correspondence_groups();
            Assert.Equal("Group Class Teachers saved", page.SaveGroup(0, "class teachers"));
            int groupId = (int)Db.Scalar("Select GroupId From tblGroups Where GroupName = 'Class Teachers'");
            Assert.Contains("<option value='" + groupId + "'>Class Teachers</option>", page.FillGroups(true, true, true));

            page.SaveMember(0, groupId, "ramu naidu", "9876543210");
            page.SaveMember(0, groupId, "sita", "9123456780");
            // Members are rows of tblGroups too, with their names title-cased, so the member's id
            // is read there by its name.
            int ramu = (int)Db.Scalar("Select GroupId From tblGroups Where GroupName = 'Ramu Naidu'");
            page.SaveMember(ramu, groupId, "Ramu Naidu", "9000000001");
            string members = page.FillMembers(groupId, true, true);
            Assert.Contains("<td align='left'>9000000001</td>", members);
            Assert.Contains("_deleteMemeber(" + ramu + ")", members);

            page.DeleteGroup(ramu);
            members = page.FillMembers(groupId, true, true);
            Assert.DoesNotContain("Ramu", members);
            Assert.Contains("Sita", members);

            page.DeleteGroup(groupId);
            // Count returns a 64-bit number, hence 0L; the members are the rows whose ParentId is
            // the group.
            Assert.Equal(0L, Db.Scalar("Select Count(*) From tblGroups Where GroupId = @p0 Or ParentId = @p0", groupId));
        }

        [Fact]
        public void NoGroupsOffersToAddOne()
        {
            Db.Run("Delete From tblGroups");
            Assert.StartsWith("No groups entered.", new Correspondence_groups().FillGroups(true, true, true));
        }
    }
}
