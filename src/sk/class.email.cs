/*
 * Sends an HTML mail over SMTP using settings kept in static fields. The instance properties set
 * those same static fields, so one instance's setters change the settings for every later sendMail
 * call in the process. Callers must set the host, account, password and sender before sendMail. It
 * reports success as a bool and never throws an exception from sending.
 */
using System.Web;
using System.Net;
using System.Net.Mail;

namespace evleren.sk
{
    public class email
    {
        /// <summary>
        /// These static fields start empty, and the properties are the only way shown to fill them.
        /// </summary>
        private static string _strHost = "";//SMTP地址
        private static string _strAccount ="";//邮箱
        private static string _strPwd = "";//邮箱密码
        private static string _strFrom ="";

        public string strHost
        {
            set { _strHost = value; }
            get { return _strHost; }
        }
        public string strAccount
        {
            set { _strAccount = value; }
            get { return _strAccount; }
        }
		public string strPwd
		{
		    set { _strPwd = value; }
		    get { return _strPwd; }
		}
		public string strFrom
		{
		    set { _strFrom = value; }
		    get { return _strFrom; }
		}
		public static bool sendMail(string to, string title, string content)
		{
		    SmtpClient smtp = new SmtpClient();
			smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
		    smtp.Host = _strHost;
		    smtp.Credentials = new NetworkCredential(_strAccount, _strPwd);

		    // An empty or badly formed sender or recipient makes the MailMessage constructor throw
		    // here, outside the try, so this case is not turned into false.
		    MailMessage message = new MailMessage(_strFrom, to);
		    message.Subject = title;
		    message.Body = content;
		    message.BodyEncoding = System.Text.Encoding.UTF8;
		    message.IsBodyHtml = true;
		    message.Priority = MailPriority.High;
		    try
		    {
		        smtp.Send(message);
		        return true;
		    }
		    catch
		    {
		        // Any failure during sending is swallowed and reported only as false.
		        return false;
		    }
		    finally
		    {
		        // The message and client are released on both the success and failure paths.
		        message.Dispose();
		        smtp.Dispose();
		    }
		}
    }
}
