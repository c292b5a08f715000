using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
public partial class Correspondence_groups : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
		Utility.RegisterTypeForAjax(typeof(Correspondence_groups));
		if (!IsPostBack)
		{
			HtmlGenericControl ctl = (HtmlGenericControl)Master.FindControl("MasterBody");
			if (ctl != null)
			{
				ctl.Attributes.Add("onload", "_onBodyLoad()");
			}
		}
	}
}
