public partial class Correspondence_groupsms
{
    protected global::System.Web.UI.WebControls.DropDownList ddlGroup;
}
