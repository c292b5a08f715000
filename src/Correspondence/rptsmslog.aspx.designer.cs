public partial class Correspondence_rptsmslog
{
    protected global::System.Web.UI.WebControls.DropDownList ddlDept;
}
