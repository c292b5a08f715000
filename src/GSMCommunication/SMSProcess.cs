using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.Net.Configuration;
using System.Net.Mail;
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

        /// <summary>The signed-in user who sends (null outside a request with a session).</summary>
        internal static object Sender
        {
            get { return HttpContext.Current != null && HttpContext.Current.Session != null ? HttpContext.Current.Session["UserId"] : null; }
        }

        public static string SMSCreditBalance()
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(GatewayUrl("/balance"));
        }

        /// <summary>Hands one message to the gateway; answers its status ("Sent", else why not).</summary>
        public static string SendByGateway(string mobile, string message)
        {
            try
            {
                using (WebClient client = new WebClient())
                    return client.DownloadString(GatewayUrl("/send") + "&mobile=" + HttpUtility.UrlEncode(mobile) + "&message=" + HttpUtility.UrlEncode(message));
            }
            catch (WebException ex)
            {
                return ex.Message;
            }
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
            object sender = Sender;
            NsCAPDAL.CAPAdminDAL objAdmin = new NsCAPDAL.CAPAdminDAL();
            StringBuilder failed = new StringBuilder();
            for (int i = 0; i < mobileNos.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(mobileNos[i]))
                    continue;
                string mobile = mobileNos[i].Trim();
                string status = SendByGateway(mobile, messages[i]);
                objAdmin.SaveSMSLog(codes[i], mobile, messages[i], status, sender);
                if (status != "Sent")
                    failed.Append(HttpUtility.HtmlEncode(mobile + ": " + status) + "<br/>");
            }
            return failed.Length == 0 ? "" : "SMS could not be sent to<br/>" + failed;
        }

        /// <summary>
        /// One mail to every address in the EmailId column, with the files attached, through web.config's
        /// mail settings. Answers "" when it went, else the error.
        /// </summary>
        public string SendMailWithAttachment(DataTable mailIds, string message, string subject, string[] attachments)
        {
            try
            {
                SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                using (MailMessage mail = new MailMessage())
                {
                    mail.From = new MailAddress(smtp.From);
                    foreach (DataRow dr in mailIds.Rows)
                        if (dr["EmailId"].ToString().Trim() != "")
                            mail.To.Add(dr["EmailId"].ToString().Trim());
                    mail.Subject = subject;
                    mail.Body = message;
                    foreach (string file in attachments)
                        mail.Attachments.Add(new Attachment(file));
                    SmtpClient client = new SmtpClient();
                    client.DeliveryMethod = smtp.DeliveryMethod;
                    client.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
                    client.Send(mail);
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
