/*
 * Read-only lookups for choosers: each runs one query and returns its rows sorted for display.
 */
using System.Data;

namespace NsCAPDAL
{
    /// <summary>Hostels and the college buses' routes and halts.</summary>
    public class CAPStoresDAL : CAPDAL
    {
        public DataTable GetHostelsList()
        {
            return GetTable("Select HostelId, HostelName From tblHostels Order By HostelName");
        }

        public DataTable GetHostelRooms(int hostelId)
        {
            // Gives the rooms of one hostel only; an unknown hostelId gives an empty table.
            return GetTable("Select RoomNo From tblHostelRooms Where HostelId = @p0 Order By RoomNo", hostelId);
        }

        public DataTable GetRoutesList()
        {
            return GetTable("Select RouteId, RouteNo From tblRoutes Order By RouteNo");
        }

        public DataTable GetHaltNames()
        {
            return GetTable("Select HaltId, HaltName From tblHalts Order By HaltName");
        }
    }
}
