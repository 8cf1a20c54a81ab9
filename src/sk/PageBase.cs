/*
 * Serves as the base page for the site's pages. Field initializers read site settings through
 * GetInc.ToName when each page instance is created. On a non-postback request, OnInit either ends
 * the response with the closed-site notice or redirects paths outside SiteDir, then adds keywords
 * and description meta tags. The static helpers build SQL strings, pass them to
 * SqlHelper.CreateDataSet and turn the rows of the first table into titles, breadcrumbs, menus,
 * content and tag replacements. Most id-based loaders pass the id through ToSqlInt first. Other
 * helpers capture page output through Server.Execute or an HTTP download, read files, cut text to
 * a display width and write alert scripts.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;

namespace evleren.sk
{
   /// <summary>
   /// Derived pages get the setting fields and the OnInit checks without extra calls. The static
   /// helpers need HttpContext.Current where they touch the request.
   /// </summary>
   public class PageBase : System.Web.UI.Page
    {
        /// <summary>
        /// These initializers run on every page construction, so each request calls GetInc.ToName
        /// once per field.
        /// </summary>
        public string SiteDir = GetInc.ToName("SiteDir");
        public string SiteName = GetInc.ToName("SiteName");
        public string CompanyName = GetInc.ToName("CompanyName");
        public string Email = GetInc.ToName("Email");
        public string Address = GetInc.ToName("Address");
        public string keywords = GetInc.ToName("Keywords");
        public string description = GetInc.ToName("Descriptions");
        public string Copyright = GetInc.ToName("Copyright");
        /// <summary>
        /// SiteClose passes this value to Convert.ToBoolean, so it must read "True" or "False" in
        /// any letter case. Other text throws FormatException.
        /// </summary>
        public string viewFlag = GetInc.ToName("viewFlag");
        public string Tips = GetInc.ToName("Tips");

        #region SiteClose()
        /// <summary>
        /// 网站关闭
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The closed-site check and the meta tags run only when IsPostBack is false. Postbacks
            // skip both.
            if (!this.Page.IsPostBack)
            {
                SiteClose();
                SetMeta();
            }
        }

        public void SiteClose()
        {
            // Convert.ToBoolean on a null string returns false, so a missing setting is treated as
            // a closed site.
            if (!Convert.ToBoolean(viewFlag))
            {
                this.Page.Title = Tips + "-" + SiteName;
                Response.Write("<br><br><br><center>" + Tips);
                // Response.End stops the request here, so the derived page's Page_Load never runs
                // and only the notice is sent.
                Response.End();
            }
            else
            {
                string csdir = Request.Url.AbsolutePath;
                // This is a substring test. With a SiteDir such as "/web001", a path like
                // "/web001/product/index.aspx" passes, and any path not containing it is
                // redirected to SiteDir.
                if (csdir.IndexOf(SiteDir) > -1)
                { }
                else
                { Response.Redirect(SiteDir); }
            }
        }
        #endregion

        #region SetMeta
        /// <summary>
        /// 概述：META相关信息设置
        /// </summary>
        public void SetMeta()
        {
            // Each meta tag gets its own line-break Literal, because a control can have only one
            // parent and adding the same instance twice would move it.
            Literal lin = new Literal();
            lin.Text = "\r\n";

            Literal litt = new Literal();
            litt.Text = "\r\n";

            HtmlMeta meta = new HtmlMeta();
            meta.Name = "keywords";
            meta.Content = keywords;
            // Page.Header exists only when the page has a server-side head element. Without one,
            // this line throws NullReferenceException.
            this.Page.Header.Controls.Add(meta);
            this.Page.Header.Controls.Add(lin);

            HtmlMeta meta1 = new HtmlMeta();
            meta1.Name ="Description";
            meta1.Content = description;
            this.Page.Header.Controls.Add(meta1);
            this.Page.Header.Controls.Add(litt);
        }
        #endregion

        #region SetPageTitle(DataSet ds, string PageType)
        /// <summary>
        /// Returns a title from the rows of the first table, and the last row wins. A PageType
        /// other than "page" or "product", or no rows, gives "".
        /// </summary>
        public static string SetPageTitle(DataSet ds, string PageType)
        {
            string SPTitle = "";
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                //从栏目列表加载
                if (PageType == "page")
                {
                    // An empty PageTitle falls back to "PageName--CompanyName". Otherwise
                    // PageTitle is used verbatim with no company suffix.
                    if (string.IsNullOrEmpty(dr["PageTitle"].ToString()))
                    {
                        SPTitle = dr["PageName"].ToString() + "--" + GetInc.ToName("CompanyName");
                    }
                    else
                    {
                        SPTitle = dr["PageTitle"].ToString();
                    }
                }
                if (PageType == "product")
                {
                    // A non-empty SortName such as "Pumps" gives "Pumps-" followed by the company
                    // name. An empty SortName yields "".
                    if (!string.IsNullOrEmpty(dr["SortName"].ToString()))
                    {
                        SPTitle = dr["SortName"].ToString() + "-" + GetInc.ToName("CompanyName");
                    }
                    else
                    {
                        SPTitle = dr["SortName"].ToString();
                    }
                }
            }
            return SPTitle;
        }
        #endregion

        #region SetLocate(DataSet ds, string PageType)
        /// <summary>
        /// 填写定位 2012-4-28 修改
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="PageType">info/Product/news信息类型</param>
        /// <returns></returns>
        public static string SetLocate(DataSet ds, string PageType)
        {
            // Builds a breadcrumb of the home link, a parent link and a current link. A row with
            // ParentID 0 yields home followed by that row's own link. A row with ParentID 5 looks
            // up Kr_PagesSort 5 for a parent link ending in ">" and adds the row's own link after
            // it.
            string SLocate = "";
            string Str1 = "<a href=" + GetInc.ToName("SiteDir") + "/index.aspx>首页</a> > ";
            string Str2 = "";
            string Str3 = "";

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                //从栏目列表加载
                if (Convert.ToInt32(dr["ParentID"].ToString()) == 0)
                {
                    Str2 = "<a href=" + GetInc.ToName("SiteDir") + "/" + dr["PageUrl"].ToString() + ">" + dr["PageName"].ToString() + "</a>";
                }
                else
                {
                    // Converting to int before concatenating keeps the query an integer literal.
                    string strRes = "Select * From Kr_PagesSort where SortID=" + Convert.ToInt32(dr["ParentID"].ToString());
                    DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
                    foreach (DataRow drRes in dsRes.Tables[0].Rows)
                    {
                        Str2 = "<a href=" + GetInc.ToName("SiteDir") + "/" + drRes["PageUrl"].ToString() + ">" + drRes["PageName"].ToString() + "</a> >";
                    }

                    Str3 = "<a href=" + GetInc.ToName("SiteDir") + "/" + dr["PageUrl"].ToString() + ">" + dr["PageName"].ToString() + "</a>";
                }
            }
            SLocate = Str1 + Str2 + Str3;
            return SLocate;
        }
        #endregion

        #region 菜单输出Menu 我的网站专用加载方法
        /// <summary>
        /// 菜单输出Menu
        /// </summary>
        /// <returns></returns>
        internal static string GetMenu()
        {
            // Builds the header menu from visible Kr_Menu items under ParentID 2, ordered by
            // SortSeq. Each item emits a link div and a hidden submenu div.
            string Str1 = "";
            int SNf = 0;
            string strRes = "Select * From Kr_Menu where ViewFlag and ParentID=2 Order By SortSeq";
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                //头部显示菜单
                Str1 += ("<div id=\"MainMenu_dolphin" + Convert.ToString(SNf) + "\" class=\"MainMenu_dolphin\">");
                // The link div and its submenu div share the index SNf, such as MainMenu_dolphin0
                // and subMainMenu_dolphin0, so each pair can be matched by id.
                Str1 += ("<a href=\"" + GetInc.ToName("SiteDir") + "/" + drRes["PageUrl"].ToString() + "\" class=\"MainMenu_dolphin\" id=\"MainMenu" + Convert.ToString(SNf) + "\">" + drRes["PageName"].ToString() + "</a>");
                Str1 += "</div>";


                //子菜单显示
                Str1 += ("<div style=\"top: 63px; display: none; left: 1px;\" id=\"subMainMenu_dolphin" + Convert.ToString(SNf) + "\" class=\"subMainMenu_dolphin\">");
                //菜单显示
                if (drRes["ToFlag"].ToString() == "1")
                {
                    // Items with ToFlag "1" get their submenu from the rendered output of
                    // PageUrl/menu.aspx, fetched over HTTP by GetWebContent. This makes one
                    // request per such item.
                    Str1 += "<ul style=\"margin-left: 2px;\">";
                    //读取文件内容
                    Str1 += GetWebContent("/" + drRes["PageUrl"].ToString() + "/menu.aspx");
                    Str1 += "</ul>";
                }
                else
                {
                    // Other items list their visible child Kr_Menu rows, looked up by this item's
                    // SortID.
                    Str1 += (GetMenu2(drRes["SortID"].ToString(), drRes["ParentID"].ToString(), drRes["ModulesID"].ToString()));
                }
                Str1 += "</div>";
                // SNf is incremented only after both divs, so the indexes start at 0 and stay
                // paired.
                SNf++;
            }
            return Str1;
        }
        #endregion

        #region GetMenu2(string id, string PID, string ModulesID) 菜单输出Menu
        /// <summary>
        /// 菜单输出Menu
        /// </summary>
        /// <param name="id"></param>
        /// <param name="PID"></param>
        /// <returns></returns>
        private static string GetMenu2(string id, string PID, string ModulesID)
        {
            // The id is passed through ToSqlInt, so a non-numeric id queries ParentID 0.
            string menu = "";
            string strRes = "Select * From Kr_Menu where ViewFlag and ParentID=" + ToSqlInt(id) + " Order By SortSeq";
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            // No children gives "", so no empty ul is emitted.
            if (dsRes.Tables.Count != 0 && dsRes.Tables[0].Rows.Count != 0)
            {
                menu = "<ul style=\"margin-left: 2px;\">";
                foreach (DataRow drRes in dsRes.Tables[0].Rows)
                {
                    menu += ("<a href=\"" + GetInc.ToName("SiteDir") + "/" + drRes["PageUrl"].ToString() + "\" class=\"subMainMenu_dolphin\">" + drRes["PageName"].ToString() + "</a>");
                }
                menu += "</ul>";
            }
            return menu;
        }
        #endregion

        #region 读取网上页面内容  ReadAspxContent(string Url)
        /// <summary>
        /// Server.Execute runs the page inside the current request and captures its output in the
        /// writer, with no network round trip. The path is taken from the template directory SiteDir.
        /// </summary>
        public static string ReadAspxContent(string path)
        {
            #region 读取文件信息*.aspx页面
            StringWriter sw = new StringWriter();
            // The path is joined as SiteDir + "/" + path, so callers pass it without a leading
            // slash, for example "news/list.aspx".
            HttpContext.Current.Server.Execute(GetInc.ToName("SiteDir") + "/" + path, sw);
            //返回结果
            string content = sw.ToString();
            return content;
            #endregion
        }
        #endregion

        #region 获取网页内容
        /// <summary>
        /// 获取网页内容
        /// </summary>
        /// <param name="FilePath">页面路径</param>
        /// <returns></returns>
        public static string GetWebContent(string FilePath)
        {
            #region 读取文件信息File.aspx页面
            string serverName = HttpContext.Current.Request.ServerVariables["SERVER_NAME"];
            string serverPort = HttpContext.Current.Request.ServerVariables["SERVER_PORT"];
            StringBuilder url = new StringBuilder();
            url.Append("http://");
            url.Append(serverName);
            // The port is appended whenever the server variable is non-empty, including 80.
            if (serverPort.Length > 0)
            {
                url.Append(":");
                url.Append(serverPort);
            }
            url.Append(GetInc.ToName("SiteDir"));
            url.Append(FilePath);

            WebClient myWebClient = new WebClient();
            // DownloadData blocks until the whole response arrives and throws WebException on a
            // failed request. The bytes are always decoded as UTF-8.
            byte[] myDataBuffer = myWebClient.DownloadData(url.ToString());
            string Content = Encoding.UTF8.GetString(myDataBuffer);
            return Content;
            #endregion
        }
        #endregion

        #region WriteFile 读取文件内容
        /// <summary>
        /// Maps the virtual path with Server.MapPath and reads the whole file as UTF-8. On any read
        /// error it writes the exception message and ends the response. The finally block closes
        /// the reader on every path.
        /// </summary>
        public static string WriteFile(string FilePath)
        {
            Encoding encoding = Encoding.GetEncoding("utf-8");
            string filePath = HttpContext.Current.Server.MapPath(FilePath);
            string Page_Code = "";
            StreamReader objReader = null;
            try
            {
                objReader = new StreamReader(filePath, encoding);
                Page_Code = objReader.ReadToEnd();
            }
            catch (Exception e)
            {
                HttpContext.Current.Response.Write(e.Message);
                HttpContext.Current.Response.End();
                if (objReader != null)
                    objReader.Close();
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }

            return Page_Code;
        }
        #endregion

        #region ToSqlInt 转换为SQL整数值
        /// <summary>
        /// 转换为SQL整数值，无效时返回0
        /// </summary>
        public static string ToSqlInt(string value)
        {
            // int.TryParse accepts surrounding whitespace and a sign. "42" gives "42", "-3" gives
            // "-3", " 7 " gives "7", while null, "4.2" and "99999999999" (overflow) all give "0".
            int number;
            if (int.TryParse(value, out number))
            {
                return number.ToString();
            }
            return "0";
        }
        #endregion

        #region LoadPageData(string id) 加载相关页面的信息
        /// <summary>
        /// Each loader returns the DataSet for one table filtered by the normalized id, so an id of
        /// "x" queries id 0.
        /// </summary>
        public static DataSet LoadPageData(string id)
        {
            string strRes = "Select * From Kr_PagesSort where SortID=" + ToSqlInt(id);
            DataSet ds = SqlHelper.CreateDataSet(strRes);
            return ds;
        }
        #endregion

        #region LoadProductSortPageData(string id) 加载相关产品列表页面的信息
        public static DataSet LoadProductSortPageData(string id)
        {
            string strRes = "Select * From Kr_ProductSort where SortID=" + ToSqlInt(id);
            DataSet ds = SqlHelper.CreateDataSet(strRes);
            return ds;
        }
        #endregion

        #region LoadProductData(string id) 加载相关内容页面的信息
        public static DataSet LoadProductData(string id)
        {
            string strRes = "Select * From Kr_Product where ID=" + ToSqlInt(id);
            DataSet ds = SqlHelper.CreateDataSet(strRes);
            return ds;
        }
        #endregion

        #region GetPageContent 获取相关页面栏目的内容
        /// <summary>
        /// 获取相关页面栏目的内容
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static string GetPageContent(DataSet ds)
        {
            // With no rows the fixed notice text is returned. Otherwise the Content of the last
            // row is returned.
            string Content = "未知的请求数据！";
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Content = dr["Content"].ToString();
            }
            return Content;
        }
        #endregion

        #region GetInfoContent 获取相关页面栏目的内容
        public static string GetInfoContent(string id)
        {
            // Unlike GetPageContent, this concatenates Content from every matching row and returns
            // "" when there are none.
            string Content = "";
            string strRes = "Select * From SK_About where ID=" + ToSqlInt(id);
            DataSet dsRes = SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                Content = Content + drRes["Content"].ToString();
            }
            return Content;
        }
        #endregion

        #region ReplaceTag 替换自定标记
        public static string ReplaceTag(string Text)
        {
            // Matches a brace-wrapped run of one or more word characters, such as "{footer}". Each
            // match is replaced throughout the text by its Kr_Tag output, and an unknown tag
            // becomes "", so "Call {phone}" with no "{phone}" row becomes "Call ".
            string pattern = @"\{\w{1,}\}";
            MatchCollection matches = Regex.Matches(Text, pattern,RegexOptions.IgnoreCase|RegexOptions.ExplicitCapture|RegexOptions.IgnorePatternWhitespace);
            foreach (Match m in matches)
            {
                string findTitle = m.ToString();
                // Replace removes every occurrence at once, so a tag that appears twice is looked
                // up twice but the second Replace finds nothing.
                Text = Text.Replace(findTitle, GetTagContent(findTitle));
            }
            return Text;
        }
        #endregion

        #region GetTagContent 根据标记调取相关内容信息
        private static string GetTagContent(string TagName)
        {
            string TagType = "";//标记类型 info/news/Value
            string TagFind = "";//find
            string TagOut = "";//输出
            int GetListN = 0;//输出信息条数
            int GetSortID = 0;//输出列表ID
            string Content = "";
            // The tag is looked up with its braces included. Single quotes are doubled so the name
            // stays one SQL string literal.
            string strRes = "Select * From Kr_Tag where TagName='" + TagName.Replace("'", "''") + "'";
            DataSet dsRes = SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                TagType = drRes["TagType"].ToString();
                TagFind = drRes["GetID"].ToString();
                // GetSortID and GetListN must be numeric within the Int16 range, or
                // Convert.ToInt16 throws. When several rows match, the last one wins.
                GetSortID = Convert.ToInt16(drRes["GetSortID"].ToString());
                GetListN = Convert.ToInt16(drRes["GetListN"].ToString());
                Content = drRes["Content"].ToString();
            }
            // TagType is compared with exact case, as "info", "news" and "Value". Any other type,
            // or no row, yields "".
            if (TagType == "info")
            { TagOut = GetTagToInfo(TagFind); }

            if (TagType == "news")
            { TagOut = GetTagToNewsList(GetSortID, GetListN); }

            if (TagType == "Value")
            { TagOut = GetTagToValue(Content); }
            return TagOut;
           
        }
        #endregion

        #region GetTagToInfo V2.8 GetTagToInfo 栏目单页面输出,根据ID号调用
        /// <summary>
        /// Returns the Content of the last SK_About row with that ID, or "" when there is none.
        /// </summary>
        private static string GetTagToInfo(string id)
        {
            string OutPut = "";
            string strRes = "Select * From SK_About where ID = " + ToSqlInt(id);
            DataSet dsRes = SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                OutPut=drRes["Content"].ToString(); 
            }
            return OutPut;
        }
        #endregion

        #region GetTagToNewsList V2.8 GetTagToNewsList 新闻列表输出
        private static string GetTagToNewsList(int SortID, int N)
        {
            string OutPut = "";
            string id = "";
            OutPut += "<style>\r\n";
            OutPut += ".TagToNewsList li{list-style-type:none;text-indent:12px;background: url(images/arrow2.gif) no-repeat 0px 50%; }\r\n";
            OutPut += "</style>\r\n";
            OutPut += "<ul class='TagToNewsList'>\r\n";
            // N and SortID are integers, so their concatenation stays numeric. An N of 0 still
            // outputs the style block and an empty ul.
            string strRes = "Select top " + N + " * From Kr_News where SortID=" + SortID;
            DataSet dsRes = SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                id = drRes["ID"].ToString();
                // The link text is cut to 32 width units by getStr, while the title attribute
                // keeps the full title.
                string shortTitle = getStr(drRes["Title"].ToString(), 32);
                OutPut += "<li><a href='news/NewsView.aspx?ID=" + id + "&SortID=" + SortID + "' title='" + drRes["Title"].ToString() + "'>" + shortTitle + "</a></li>\r\n";
            }
            OutPut += "</ul>\r\n";
            return OutPut;
        }
        #endregion

        /// <summary>
        /// Maps a fixed set of setting names to GetInc values. "keywords" reads the "Keywords"
        /// setting and "description" reads "Descriptions". Any unlisted name yields "".
        /// </summary>
        private static string GetTagToValue(string Contents)
        {
            string OutPut = "";
            if (Contents == "SiteDir")
            {
                OutPut = GetInc.ToName("SiteDir");
            }
            if (Contents == "SiteName")
            {
                OutPut = GetInc.ToName("SiteName");
            }
            if (Contents == "CompanyName")
            {
                OutPut = GetInc.ToName("CompanyName");
            }
            if (Contents == "Email")
            {
                OutPut = GetInc.ToName("Email");
            }
            if (Contents == "Address")
            {
                OutPut = GetInc.ToName("Address");
            }
            if (Contents == "keywords")
            {
                OutPut = GetInc.ToName("Keywords");
            }
            if (Contents == "description")
            {
                OutPut = GetInc.ToName("Descriptions");
            }
            if (Contents == "Copyright")
            {
                OutPut = GetInc.ToName("Copyright");
            }
            if (Contents == "viewFlag")
            {
                OutPut = GetInc.ToName("viewFlag");
            }
            if (Contents == "Tips")
            {
                OutPut = GetInc.ToName("Tips");
            }
		
            return OutPut;
		
        }

        #region 提取SortID=**的模版ID
        /// <summary>
        /// 提取SortID=**的模版ID
        /// </summary>
        /// <param name="PageID"></param>
        /// <returns></returns>
        public string GetTemplateID(string PageID)
        {
            // Defaults to "0" when no Kr_PagesSort row matches. Otherwise the last matching row's
            // Template value is returned.
            string TemplateID = "0";
            string strRes = "Select * From Kr_PagesSort where SortID=" + ToSqlInt(PageID);
            DataSet dsRes = SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                TemplateID = drRes["Template"].ToString();
            }
            return TemplateID;
        }
        #endregion

        #region 提取模版名称
        public string GetTemplateName(string TemplateID)
        {
            // Falls back to "Site.Master" when no Kr_Template row matches the normalized ID.
            string TemplateName = "Site.Master";
            string strRes = "Select * From Kr_Template where ID=" + ToSqlInt(TemplateID);
            DataSet dsRes = SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                TemplateName = drRes["TemplateName"].ToString();
            }
            return TemplateName;
        }
        #endregion

        #region 计算字符长度（一个汉字计为2）
        public static int GetLength(string str)
        {
            // An empty string gives 0, and a null string throws at str.Length.
            if (str.Length == 0)
                return 0;
            ASCIIEncoding ascii = new ASCIIEncoding();
            int tempLen = 0;
            // The encoder yields one byte per character here. The loop counts 2 for each byte
            // equal to 63 and 1 for every other byte.
            byte[] s = ascii.GetBytes(str);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == 63)
                {
                    tempLen += 2;
                }
                else
                {
                    tempLen += 1;
                }
            }
            return tempLen;
        }
        #endregion

        /// <summary> 
        /// 截取字符串长度 
        /// </summary> 
        /// <param name="s">输入字符串</param> 
        /// <param name="l">长度</param> 
        public static string getStr(string s, int l)
        {
            string retStr = s;//要输出结果 
            // Width counts each character in U+4E00–U+9FA5 as two and any other character as one.
            // A title with 20 such characters has width 40, which is over 32, so it is trimmed.
            if (System.Text.RegularExpressions.Regex.Replace(retStr, "[\u4e00-\u9fa5]", "zz", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length <= l)
            {
                return retStr;
            }
            // Characters are dropped from the end until the width is at most l-3, leaving room for
            // the "...". The example above keeps 14 characters (width 28 ≤ 29). If l is below 3,
            // the loop ends and "" is returned.
            for (int i = retStr.Length; i >= 0; i--)
            {
                retStr = retStr.Substring(0, i);
                if (System.Text.RegularExpressions.Regex.Replace(retStr, "[\u4e00-\u9fa5]", "zz", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length <= l - 3)
                {
                    return retStr + "...";
                }
            }
            return "";
        }

        #region message
        public void message(string msg, string url)
        {
            // Writes the alert script straight into the response and then sends the browser to
            // url. The text goes wherever the response is currently positioned.
            HttpContext.Current.Response.Write("<script language=javascript>alert('" + msg + "');window.location='" + url + "'</script>");
        }

        /// <summary>
        /// Same alert, but it returns to the previous history entry instead of a fixed URL.
        /// </summary>
        public void message(string msg)
        {
            HttpContext.Current.Response.Write("<script language=javascript>alert('" + msg + "');history.back();</script>");
        }

        public void MsgBox(string msg)
        {
            // The key is empty and the type is fixed, and ClientScript registers a given type and
            // key only once per page. A second MsgBox call in the same request therefore shows
            // nothing. The true flag wraps the script in script tags.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('" + msg + "');", true);

        }
        #endregion
    }
}
