using System.Data;
using System.Text;
using System.Web;

/// <summary>
/// Ajax methods that several pages share; each page that calls one registers this type.
/// </summary>
public class AjaxGeneral
{
    /// <summary>Sends messages[i] to mobileNos[i] through the SMS gateway (codes[i]: whose number it is).</summary>
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string SendSMS(string[] mobileNos, string[] codes, string[] messages)
    {
        return new GSMCommunication.SMSProcess().SendSMSByInternet(mobileNos, codes, messages);
    }

    /// <summary>A checkbox for each fee head (value: its RevenueId), in the span spnRevenues.</summary>
    [Ajax.AjaxMethod]
    public string FillRevenues()
    {
        StringBuilder sb = new StringBuilder("<span id='spnRevenues'>");
        foreach (DataRow dr in new NsCAPDAL.CAPAdminDAL().GetRevenues().Rows)
            sb.Append("<input type='checkbox' checked='checked' value='" + dr["RevenueId"] + "' />" + HttpUtility.HtmlEncode(dr["RevenueName"].ToString()) + "&nbsp;");
        return sb.Append("</span>").ToString();
    }
}
