/*
 * End-to-end checks of the admin area on the shared running site. They cover sign-in, session
 * checks, the home frames, site settings, the product and category editors, and file upload. Each
 * test makes its own Browser over the Site fixture, signs in through the admin login form where it
 * needs to, and asserts on browser.Html after each request. The settings test restores the seeded
 * values in finally, while the editor tests leave the rows they add in place. The assertions lean
 * on seeded data such as categories 1 to 7 and the sample keywords.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace evleren.Tests
{
    [Collection("site")]
    public class AdminPagesTests
    {
        private readonly Site site;
        private readonly Browser browser;

        public AdminPagesTests(Site site)
        {
            this.site = site;
            browser = new Browser(site);
        }

        /// <summary>
        /// admin123 is the default password. The outcome shows only in browser.Html: an alert
        /// script on failure, or a window.open into main.aspx on success.
        /// </summary>
        private void SignIn(string password = "admin123")
        {
            browser.Get("/admin/login.aspx");
            browser.Post("/admin/login.aspx", "AdminNameTextBox", "admin", "PasswordTextBox", password, "LoginButton", "登录");
        }

        [Fact]
        public void SignIn_OpensMainOrRefusesAWrongPassword()
        {
            SignIn("wrong");
            Assert.Contains("alert('用户名或密码错误！');history.back();", browser.Html);
            // A refused sign-in leaves no session, so main.aspx still redirects (302).
            Assert.Equal(HttpStatusCode.Found, browser.Get("/admin/main.aspx").StatusCode);

            SignIn();
            Assert.Contains("window.open(\"main.aspx\", \"_parent\");", browser.Html);
            Assert.Equal(HttpStatusCode.OK, browser.Get("/admin/main.aspx").StatusCode);
        }

        [Fact]
        public void AdminHome_ChecksTheSessionAndShowsTheUserLine()
        {
            // Without a session, main.aspx redirects to login.aspx, while main2.aspx answers 200
            // with a script that sends the parent frame there.
            Assert.EndsWith("/admin/login.aspx", browser.Get("/admin/main.aspx").Headers.Location.OriginalString);
            browser.Get("/admin/main2.aspx");
            Assert.Contains("window.open(\"login.aspx\", \"_parent\");", browser.Html);

            SignIn();
            SignIn(); // the second sign-in shows the time and IP that the first one stored
            browser.Get("/admin/main.aspx");
            Assert.Contains("<a href=\"Product/Kr_ProductEdit.aspx\"", browser.Html);
            Assert.Contains("src=\"main2.aspx\"", browser.Html);
            browser.Get("/admin/main2.aspx");
            // The separators are full-width spaces. The pattern accepts any date text before the
            // time and expects the loopback address as the login IP.
            Assert.Matches("登录用户：admin　角色：系统管理员　权限：SK_Systems\\|Product\\|News\\|Site　登录时间[^　<]*\\d+:\\d+:\\d+　登录IP127.0.0.1<br>", browser.Html);
            // Label1 starts empty; only the timer's partial postback fills it.
            Assert.Contains("<span id=\"Label1\"></span>", browser.Html);

            // Partial postback raised by Timer1 for the upPanel update panel. The reply is ASP.NET
            // AJAX's pipe-delimited delta, and its updatePanel|upPanel| section must carry Label1
            // holding a time.
            browser.AsyncPost("/admin/main2.aspx", "ScriptManager1", "upPanel", "Timer1");
            Assert.Matches("\\|updatePanel\\|upPanel\\|[^|]*<span id=\"Label1\">[^<]*\\d+:\\d+:\\d+</span>", browser.Html);
        }

        [Fact]
        public void Settings_SavedToDatabaseAndSettingsFile_ShowOnPublicPages()
        {
            SignIn();
            browser.Get("/admin/SK_WebSet.aspx");
            // Before saving, the form shows the seeded template directory and an open site.
            Assert.Contains("value=\"/Template/web001\" name=\"SiteDirTextBox\"", browser.Html);
            Assert.Contains("name=\"viewFlagCheckBox\" checked=\"checked\"", browser.Html);
            try
            {
                Save("新关键字", "新版权 2026");
                Assert.Contains("alert('更新成功！');", browser.Html);
                // A save must reach the public template's meta keywords and footer and also read
                // back in the admin form.
                browser.Get("/Template/web001/index.aspx");
                Assert.Contains("<meta name=\"keywords\" content=\"新关键字\"", browser.Html);
                Assert.Contains("<div class=\"CopyRight\">新版权 2026</div>", browser.Html);
                browser.Get("/admin/SK_WebSet.aspx");
                Assert.Contains("value=\"新关键字\" name=\"KeywordsTextBox\"", browser.Html);
            }
            finally
            {
                browser.Get("/admin/SK_WebSet.aspx");
                Save("示例,企业,产品", "版权所有 示例企业");
            }
        }

        private void Save(string keywords, string copyright)
        {
            browser.Post("/admin/SK_WebSet.aspx", "viewFlagCheckBox", "on", "TipsTextBox", "网站维护中，请稍后访问。", "SiteNameTextBox", "示例企业网站",
                "DomainnameTextBox", "127.0.0.1", "SiteDirTextBox", "/Template/web001", "KeywordsTextBox", keywords, "DescriptionsTextBox", "示例企业的网站",
                "CopyrightTextBox", copyright, "qq1TextBox", "10000", "msn1TextBox", "m", "tel1TextBox", "t", "email1TextBox", "info@example.com", "UpdateButton", "保存");
        }

        [Fact]
        public void ProductEditor_AddsAndModifiesAProduct()
        {
            SignIn();
            // ID=0 names no product, so modify mode must show the parameter error.
            Assert.Contains("出错，请求的参数不正确！", Get("/admin/Product/Kr_ProductEdit.aspx?act=Modify&ID=0"));
            // The category list shows child categories indented under their parent; category 7
            // appears as a child.
            Assert.Contains("<option value=\"7\">　├三图子类</option>", Get("/admin/Product/Kr_ProductEdit.aspx"));
            browser.Post("/admin/Product/Kr_ProductEdit.aspx", "viewFlagCheckBox", "on", "TitleTextBox", "测试产品", "SortIDDropDownList1", "1",
                "SmallPicTextBox", "images/p1.jpg", "SequenceTextBox", "3", "AbstractTextBox", "测试简介", "FCKeditor1", "<p>测试详情</p>", "UpdateButton", "保存");
            Assert.Contains("alert('添加成功！');", browser.Html);
            // The new product's ID is read from category 1's public list, matched by its picture
            // and title.
            string id = Regex.Match(Get("/Template/web001/product/index.aspx?SortID=1"), "ID=(\\d+)\"><img src=\"images/p1.jpg\" /><br/>测试产品</a>").Groups[1].Value;

            string url = "/admin/Product/Kr_ProductEdit.aspx?act=Modify&ID=" + id;
            Get(url);
            Assert.Contains("value=\"测试产品\" name=\"TitleTextBox\"", browser.Html);
            Assert.Contains("value=\"3\" name=\"SequenceTextBox\"", browser.Html);
            Assert.Contains("<option selected=\"selected\" value=\"1\">├单图产品</option>", browser.Html);
            // The modify post moves the product to category 4 and changes its title, order,
            // abstract and detail, which category 4's public list and detail page must then show.
            browser.Post(url, "viewFlagCheckBox", "on", "TitleTextBox", "改后产品", "SortIDDropDownList1", "4", "SmallPicTextBox", "images/p1.jpg",
                "SequenceTextBox", "5", "AbstractTextBox", "改后简介", "FCKeditor1", "<p>改后详情</p>", "UpdateButton", "保存");
            // The modify reply begins with the plain message text, while the add reply above
            // carries an alert script.
            Assert.StartsWith("修改成功！", browser.Html);
            Assert.Contains("<a href=\"ProductView.aspx?SortID=4&ID=" + id + "\">改后产品</a><br>改后简介", Get("/Template/web001/product/index.aspx?SortID=4"));
            Assert.Contains("<p>改后详情</p>", Get("/Template/web001/product/ProductView.aspx?SortID=4&ID=" + id));
        }

        [Fact]
        public void Upload_SavesAnAllowedTypeAndRefusesAnother()
        {
            SignIn();
            Get("/admin/Product/Kr_ProductEdit.aspx");
            // Button1 uploads File2 into the picture field. The reply fills SmallPicTextBox with a
            // digit-named path under /UpLoad/pic/, and that path is read back from disk under
            // site.Root to compare the bytes.
            browser.Upload("/admin/Product/Kr_ProductEdit.aspx", "File2", "a.gif", Encoding.ASCII.GetBytes("GIF89a"), "Button1");
            string path = Regex.Match(browser.Html, "value=\"(/UpLoad/pic/\\d+\\.gif)\" name=\"SmallPicTextBox\"").Groups[1].Value;
            Assert.Equal("GIF89a", File.ReadAllText(site.Root + path));

            // File1 with Button3 uses the document list rar|doc|pdf|zip, so .exe is refused and
            // UpLoad's message lands in CpsmsTextBox.
            browser.Upload("/admin/Product/Kr_ProductEdit.aspx", "File1", "a.exe", Encoding.ASCII.GetBytes("MZ"), "Button3");
            Assert.Contains("value=\"不允许上传此类型的文件（rar|doc|pdf|zip）！\" name=\"CpsmsTextBox\"", browser.Html);
        }

        [Fact]
        public void CategoryEditor_AddsAndModifiesWithADisplayMode()
        {
            SignIn();
            Assert.Contains("出错，请求的参数不正确！", Get("/admin/Product/Kr_ProductSortEdit.aspx?Act=Modify&SortID=0"));
            Get("/admin/Product/Kr_ProductSortEdit.aspx");
            // The add form must not render the PDCS1 block.
            Assert.DoesNotContain("id=\"PDCS1\"", browser.Html);
            browser.Post("/admin/Product/Kr_ProductSortEdit.aspx", "SortNameTextBox", "测试分类", "SortIDDropDownList1", "1", "SequenceTextBox", "9",
                "FCKeditor1", "<p>测试分类内容</p>", "PDRadioButtonList", "0", "UpdateButton", "保存");
            Assert.StartsWith("添加成功！", browser.Html);
            // The new category's SortID is found by its name in the parent list of the add page.
            string sortId = Regex.Match(Get("/admin/Product/Kr_ProductSortEdit.aspx"), "<option value=\"(\\d+)\">├测试分类</option>").Groups[1].Value;

            string url = "/admin/Product/Kr_ProductSortEdit.aspx?Act=Modify&SortID=7";
            // Category 7 opens with its parent, category 2, selected.
            Assert.Contains("<option selected=\"selected\" value=\"2\">├三图产品</option>", Get(url));
            url = "/admin/Product/Kr_ProductSortEdit.aspx?Act=Modify&SortID=" + sortId;
            Assert.Contains("value=\"测试分类\" name=\"SortNameTextBox\"", Get(url));
            string[] form = { "SortNameTextBox", "改后分类", "SortIDDropDownList1", "1", "SequenceTextBox", "9", "FCKeditor1", "<p>改后分类内容</p>", "PDRadioButtonList", "2" };
            // Partial postback as if the radio item PDRadioButtonList$2 were clicked. The
            // UpdatePanel1 reply must swap in the PDCS2 block and drop PDCS1.
            browser.AsyncPost(url, "ScriptManager1", "UpdatePanel1", "PDRadioButtonList$2", form);
            Assert.Contains("<div id=\"PDCS2\">", browser.Html);
            Assert.DoesNotContain("<div id=\"PDCS1\">", browser.Html);
            // The full save also posts RadioButtonList2=2, a field the test fills only after PDCS2
            // is shown.
            browser.Post(url, "SortNameTextBox", "改后分类", "SortIDDropDownList1", "1", "SequenceTextBox", "9", "FCKeditor1", "<p>改后分类内容</p>",
                "PDRadioButtonList", "2", "RadioButtonList2", "2", "UpdateButton", "保存");
            Assert.StartsWith("修改成功！", browser.Html);

            string page = Get("/Template/web001/product/index.aspx?SortID=" + sortId);
            Assert.Contains("改后分类-示例企业网站", page);
            Assert.Contains("<p>改后分类内容</p>", page);
            // width:340px is the list style that category 5 shows in PublicPagesTests.
            Assert.Contains("width:340px", page);
        }

        [Fact]
        public void WebForm1_Opens()
        {
            Assert.Contains("id=\"form1\"", Get("/admin/News/WebForm1.aspx"));
        }

        /// <summary>
        /// Asserts 200 before returning the body, so a redirect fails here instead of yielding a
        /// redirect body.
        /// </summary>
        private string Get(string path)
        {
            Assert.Equal(HttpStatusCode.OK, browser.Get(path).StatusCode);
            return browser.Html;
        }
    }
}
