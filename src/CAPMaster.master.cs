/*
 * Sends any request whose session has no UserId to the login page, carrying its own URL back.
 */
using System;
using System.Web.UI;

public partial class CAPMaster : MasterPage
{
    protected void Page_Init(object sender, EventArgs e)
    {
        if (Session["UserId"] == null)
            Response.Redirect("~/Login.aspx?ReturnUrl=" + Server.UrlEncode(Request.RawUrl), true);
    }
}
