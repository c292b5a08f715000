public partial class Correspondence_smscreditsbalance
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnBalance;
}
