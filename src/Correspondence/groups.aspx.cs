/*
 * Serves a page of contact groups and their members through AJAX methods that return HTML
 * fragments or the data layer's result strings. Page_Load registers the class with the Ajax
 * library so page script can call the methods, and on first load sets the master page body's
 * onload to _onBodyLoad. FillGroups builds the group dropdown, whose change handler calls
 * _fillMembers, and FillMembers renders the member table. SaveGroup, DeleteGroup and SaveMember
 * pass edits to the data layer and return its result unchanged.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Data;

public partial class Correspondence_groups : System.Web.UI.Page
{
    /// <summary>
    /// Data-layer handle shared by the methods. Each AJAX method assigns a new CAPAdminDAL before
    /// using it, so nothing from an earlier call is reused.
    /// </summary>
    NsCAPDAL.CAPAdminDAL objAdmin;

    protected void Page_Load(object sender, EventArgs e)
    {
          // Registration runs on every request, postbacks included, and exposes the members marked
          // [Ajax.AjaxMethod] to page script.
          Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_groups));

          // The onload hook is added only on first load. If the master page has no MasterBody
          // control, the lookup returns null and the hook is skipped.
          if (!IsPostBack)
          {
              System.Web.UI.HtmlControls.HtmlGenericControl MasterBody = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MasterBody");


              if (MasterBody != null)
              {
                  MasterBody.Attributes.Add("onload", "_onBodyLoad()");

              }
          }
    }

    [Ajax.AjaxMethod()]
    public string FillGroups(bool AllowNew, bool AllowEdit, bool AllowDelete)
    {
        StringBuilder objSB = new StringBuilder();

        objAdmin = new NsCAPDAL.CAPAdminDAL();

        DataTable dt = objAdmin.GetGroups();

        // A null table and an empty table both take the else branch, which offers only a link to
        // create the first group.
        if (dt != null && dt.Rows.Count > 0)
        {
            // The placeholder option carries value 0 and comes ahead of the real group ids.
            objSB.Append("<div style='float:left;width:40%'><select id='ddlGroups' width='75%' onchange='_fillMembers()'><option value='0'>-Select Group-</option>");
            // The id is attribute-encoded, and single quotes become &#39; because the value
            // attribute is single-quoted. The name is HTML-encoded as element text.
            foreach (DataRow dr in dt.Rows)
                objSB.Append("<option value='" + HttpUtility.HtmlAttributeEncode(dr["GroupId"].ToString()).Replace("'", "&#39;") + "'>" + HttpUtility.HtmlEncode(dr["GroupName"].ToString()) + "</option>");

            objSB.Append("</select></div>");
            // The three links are rendered either way, and a false flag only hides one. For
            // example, AllowEdit=false gives the Edit Group link style='display:none'.
            objSB.Append("<div style='float:left;width:20%'><a href='#' class='spanLink' onclick=\"_onNewClick('G')\" style='display:" + (AllowNew ? "block" : "none") + "'>New Group</a></div>");
            objSB.Append("<div style='float:left;width:20%'><a href='#' class='spanLink' onclick=\"_onEditClick('G')\" style='display:" + (AllowEdit ? "block" : "none") + "'>Edit Group</a></div>");
            objSB.Append("<div style='float:left;width:20%'><a href='#' class='spanLink' onclick=\"_deleteGroup()\" style='display:" + (AllowDelete ? "block" : "none") + "'>Delete Group</a></div>");
        }
        else
            objSB.Append("No groups entered. Click&nbsp;<a href='#' onclick=\"_onNewClick('G')\" class='spanLink'>here</a>&nbsp; to add group");

        return objSB.ToString();
    }

    [Ajax.AjaxMethod()]
    public string SaveGroup(int GroupId, string GroupName)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();

        // The name passes through General.ToProperCase before saving, and the string from
        // InsertUpdateGroup goes straight back to the caller.
        GroupName = General.ToProperCase(GroupName);

        return objAdmin.InsertUpdateGroup(GroupId, GroupName);
    }

    [Ajax.AjaxMethod()]
    public string DeleteGroup(int GroupId)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();

        return objAdmin.DeleteGroupMember(GroupId);
    }

    [Ajax.AjaxMethod()]
    public string FillMembers(int GroupId, bool AllowEdit, bool AllowDelete)
    {
        StringBuilder objSB = new StringBuilder();

        objAdmin = new NsCAPDAL.CAPAdminDAL();

        DataTable dt = objAdmin.GetMembers(GroupId);

        // When the table is null or has no rows, the method returns an empty string rather than a
        // message.
        if (dt != null && dt.Rows.Count>0)
        {
            objSB.Append("<table class='innerTable' id='tblMembers'>");
            objSB.Append("<tr class='gvHeaderStyle'><td style='width:60%' align='left'>Member Name</td>");
            objSB.Append("<td align='left' style='width:20%'>Mobile.No</td><td style='width:10%'></td><td></td></tr>");

            // i is the 1-based row position passed to _onEditClick together with the row's id, so
            // the first row calls _onEditClick('M',1,id).
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                objSB.Append("<tr>");
                objSB.Append("<td align='left'>" +  HttpUtility.HtmlEncode(dr["GroupName"].ToString()) + "</td>");
                objSB.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["Mobile"].ToString()) + "</td>");
                objSB.Append("<td><a href='#' class='spanLink' onclick=\"_onEditClick('M'," + i  + "," + dr["GroupId"].ToString() + ")\" style='display:" + (AllowEdit? "block":"none") + "'>Edit</a></td>");
                objSB.Append("<td><a href='#' class='spanLink' onclick='_deleteMemeber(" + dr["GroupId"].ToString() + ")' style='display:" + (AllowDelete? "block":"none") + "'>Delete</a></td>");
                objSB.Append("</tr>");
                i = i + 1;
            }

            objSB.Append("</table>");
        }

        return objSB.ToString();
    }

    [Ajax.AjaxMethod()]
    public string SaveMember(int MemberId,int GroupId,string MemberName,string MobileNo)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();

        // MemberName goes through General.ToProperCase while MobileNo is passed unchanged.
        // InsertUpdateMember takes the name before the group id, unlike this method's parameter
        // order.
        MemberName = General.ToProperCase(MemberName);

        return objAdmin.InsertUpdateMember(MemberId, MemberName, GroupId, MobileNo);
    }
}
