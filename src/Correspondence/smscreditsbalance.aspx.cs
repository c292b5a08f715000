/*
 * Shows the SMS credit balance from SMSProcess.SMSCreditBalance in the spnBalance span on every
 * page load, or the exception's message if that call throws.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GSMCommunication;
using System.Data.SqlClient;
public partial class Correspondence_smscreditsbalance : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
            // InnerHtml keeps the &nbsp; entity, but the balance value is inserted unencoded.
            spnBalance.InnerHtml = "Your Balance Credits :&nbsp;" + SMSProcess.SMSCreditBalance();            
        }
        catch (Exception ex)
        {
            // InnerText encodes the message, so markup characters in it appear as literal text.
            spnBalance.InnerText = ex.Message;
        }

    }   
   
}
