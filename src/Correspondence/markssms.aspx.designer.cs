public partial class Correspondence_markssms
{
    protected global::System.Web.UI.WebControls.TextBox txtRollNumber;
    protected global::System.Web.UI.WebControls.DropDownList ddlMarksSMSFormat;
    protected global::System.Web.UI.WebControls.Button btnSend;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divReport;
    protected global::System.Web.UI.WebControls.FileUpload updFile;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtExam;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtHeld;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMax;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSheet;
}
