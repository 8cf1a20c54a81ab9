/*
 * Reads and writes single settings in App_Data/Site.config of the running web app. Each call loads
 * the file anew through Load and FilePath, so each call needs a current HttpContext and sees edits
 * made to the file since the last call. ToName treats name as an XPath relative to the root
 * element and returns the first match's text, or an empty string when nothing matches. UpXml adds
 * the element under the root when it is missing, sets its text, saves the whole file and returns
 * true.
 */
using System;
using System.Web;
using System.Xml;

namespace evleren.sk
{
    /// <summary>
    /// 网站设置文件 App_Data/Site.config 的读写
    /// </summary>
    public class GetInc
    {
        #region ToName 读取设置
        public static string ToName(string name)
        {
            XmlNode node = Load().DocumentElement.SelectSingleNode(name);
            return node == null ? "" : node.InnerText;
        }
        #endregion

        #region UpXml 保存设置
        public static bool UpXml(string name, string value)
        {
            XmlDocument doc = Load();
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            if (node == null)
            {
                node = doc.DocumentElement.AppendChild(doc.CreateElement(name));
            }
            node.InnerText = value;
            doc.Save(FilePath());
            return true;
        }
        #endregion

        private static string FilePath()
        {
            return HttpContext.Current.Server.MapPath("~/App_Data/Site.config");
        }

        private static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath());
            return doc;
        }
    }
}
