/*
 * Static helpers for the admin login: a shortened MD5 hex digest of a string, and a boxed HTML
 * error message written to the current response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
namespace evleren.sk
{
    public class Admin_Login : System.Web.UI.Page
    {
        /// <summary>
        /// 生成MD5码。
        /// </summary>
        /// <param name="ConvertString">任一字符串</param>
        /// <returns>生成的MD5码。</returns>

        public static string MD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5ps = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // Of the 16 hash bytes only bytes 4 to 11 are kept, which gives 16 lowercase hex
            // characters once the dashes are removed. The text is encoded with the system's
            // default code page, so the result depends on it.
            string s = BitConverter.ToString(md5ps.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)), 4, 8);
            s = s.Replace("-", "");
            s = s.ToLower();
            return s;
        }


        /// <summary>
        /// 含图片提示友好界面
        /// </summary>
        /// <param name="msg"></param>
        public static void Error(string msg)
        {
            System.Web.HttpResponse response = HttpContext.Current.Response;
            response.Write("<div style=\"text-align:center;\"><div style=\"position:relative;margin:0 auto;width:350px;height:161px;background:url(/admin/images/error.png);background-repeat: repeat-x;\">");
            response.Write("<div style=\"position:absolute;top:65px;left:55px;\">");
            // msg is written exactly as given, so any HTML markup in it renders inside the box.
            response.Write(msg);
            response.Write("</div>");
            response.Write("</div></div>");
        }
    }



}
