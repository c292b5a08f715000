using System;
using System.Configuration;
using System.Net;
using System.Text;
using System.Web;

namespace GSMCommunication
{
    /// <summary>
    /// Sends SMS through the Internet SMS gateway named in web.config and writes each one to tblSMSLog.
    /// </summary>
    public class SMSProcess
    {
        static string GatewayUrl(string request)
        {
            return ConfigurationManager.AppSettings["SMSGatewayUrl"] + request
                + "?user=" + HttpUtility.UrlEncode(ConfigurationManager.AppSettings["SMSGatewayUser"])
                + "&password=" + HttpUtility.UrlEncode(ConfigurationManager.AppSettings["SMSGatewayPassword"]);
        }

        public static string SMSCreditBalance()
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(GatewayUrl("/balance"));
        }

        public string SendSMSByInternet(string[] mobileNos, string[] codes, string message)
        {
            string[] messages = new string[mobileNos.Length];
            for (int i = 0; i < messages.Length; i++)
                messages[i] = message;
            return SendSMSByInternet(mobileNos, codes, messages);
        }

        /// <summary>
        /// Sends messages[i] to mobileNos[i] (codes[i] is the roll number or employee code it is for).
        /// Answers "" when every message went, else the numbers that failed and why.
        /// </summary>
        public string SendSMSByInternet(string[] mobileNos, string[] codes, string[] messages)
        {
            object sender = HttpContext.Current != null && HttpContext.Current.Session != null ? HttpContext.Current.Session["UserId"] : null;
            NsCAPDAL.CAPAdminDAL objAdmin = new NsCAPDAL.CAPAdminDAL();
            StringBuilder failed = new StringBuilder();
            for (int i = 0; i < mobileNos.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(mobileNos[i]))
                    continue;
                string mobile = mobileNos[i].Trim();
                string status;
                try
                {
                    using (WebClient client = new WebClient())
                        status = client.DownloadString(GatewayUrl("/send") + "&mobile=" + HttpUtility.UrlEncode(mobile)
                            + "&message=" + HttpUtility.UrlEncode(messages[i]));
                }
                catch (WebException ex)
                {
                    status = ex.Message;
                }
                objAdmin.SaveSMSLog(codes[i], mobile, messages[i], status, sender);
                if (status != "Sent")
                    failed.Append(HttpUtility.HtmlEncode(mobile + ": " + status) + "<br/>");
            }
            return failed.Length == 0 ? "" : "SMS could not be sent to<br/>" + failed;
        }
    }
}
