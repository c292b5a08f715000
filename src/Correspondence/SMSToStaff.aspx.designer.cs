public partial class Correspondence_SMSToStaff
{
    protected global::System.Web.UI.WebControls.RadioButtonList rblType;
    protected global::System.Web.UI.UpdatePanel udpStudentDet;
    protected global::System.Web.UI.WebControls.DropDownList ddlDepartment;
    protected global::System.Web.UI.WebControls.Button btnGo;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divStaff;
    protected global::System.Web.UI.WebControls.GridView gvStaff;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMsg;
    protected global::System.Web.UI.WebControls.TextBox txtMsg;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFailedMobiles;
}
