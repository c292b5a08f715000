public partial class Correspondence_staffsms
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnHead;
    protected global::System.Web.UI.WebControls.DropDownList ddlDept;
    protected global::Subgurim.Controles.FileUploaderAJAX FileUploaderAJAX1;
    protected global::System.Web.UI.WebControls.HiddenField hdnTransType;
}
