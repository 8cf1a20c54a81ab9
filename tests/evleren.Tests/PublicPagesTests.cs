using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace evleren.Tests
{
    [Collection("site")]
    public class PublicPagesTests
    {
        private readonly Site site;
        private readonly Browser browser;

        public PublicPagesTests(Site site)
        {
            this.site = site;
            browser = new Browser(site);
        }

        [Fact]
        public void Root_RedirectsToTheTemplateDirectory()
        {
            var response = browser.Get("/");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // The redirect target is the template directory alone, with no host or trailing slash.
            Assert.Equal("/Template/web001", response.Headers.Location.OriginalString);
        }

        [Fact]
        public void HomePage_ReplacesTagsAndShowsMenuAndIncludes()
        {
            browser.Get("/Template/web001/index.aspx");
            string html = browser.Html;
            // Page titles join the page name and the site name with two dashes.
            Assert.Contains("首页--示例企业网站", html);
            Assert.Contains("<meta name=\"keywords\" content=\"示例,企业,产品\"", html);
            Assert.Contains("<meta name=\"Description\" content=\"示例企业的网站\"", html);
            // {about}, {newslist} (top 3 of sort 1) and {company}; no tag is left.
            Assert.Contains("<p>示例企业成立于2000年。</p>", html);
            // The third news item shows and the fourth does not, so the list stops at three.
            Assert.Contains("title='公司新闻三'", html);
            Assert.DoesNotContain("title='公司新闻四'", html);
            Assert.Contains("<p>公司：示例企业网站</p>", html);
            // Style blocks are removed first because their CSS braces would match; any other brace
            // means a tag was left unreplaced.
            Assert.DoesNotContain("{", Regex.Replace(html, "<style>.*?</style>", "", RegexOptions.Singleline));
            // Header menu: sub items from Kr_Menu, the ToFlag=1 item's product/menu.aspx over HTTP, no hidden item.
            Assert.Contains("id=\"subMainMenu_dolphin1\" class=\"subMainMenu_dolphin\"><ul style=\"margin-left: 2px;\"><a href=\"/Template/web001/News/index.aspx?SortID=1\"", html);
            Assert.Matches("id=\"subMainMenu_dolphin2\"[^>]*><ul style=\"margin-left: 2px;\">\\s*<li><a href=\"/Template/web001/product/index.aspx\\?SortID=1\">单图产品", html);
            Assert.DoesNotContain("隐藏菜单", html);
            // Slide, left, top and bottom includes.
            Assert.Contains("class=\"ProductSlide\"", html);
            Assert.Contains("class=\"LeftSort\"", html);
            Assert.Contains("class=\"TopMenu\"", html);
            Assert.Contains("<div class=\"CopyRight\">版权所有 示例企业</div>", html);
        }

        [Fact]
        public void NewsList_PagesFiveNewsWithTrailAndLinks()
        {
            browser.Get("/Template/web001/News/index.aspx?SortID=1");
            Assert.Contains("公司新闻--示例企业网站", browser.Html);
            Assert.Contains("<div class=\"location\"><a href=/Template/web001/index.aspx>首页</a> > <a href=/Template/web001/News/index.aspx>新闻中心</a> ><a href=/Template/web001/News/index.aspx?SortID=1>公司新闻</a></div>", browser.Html);
            // Sort 1 holds seven news items, so at five per page, page 1 lists 1 to 5 and page 2
            // lists 6 and 7.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, NewsIds());
            // Each list entry shows its date in parentheses.
            Assert.Contains("(2026-01-01)", browser.Html);
            // The pager bolds the current page number and links every page with its SortID.
            Assert.Contains("[<a href='?SortID=1&page=1'><b>1</b></a>] [<a href='?SortID=1&page=2'>2</a>]", browser.Html);

            browser.Get("/Template/web001/News/index.aspx?SortID=1&page=2");
            Assert.Equal(new[] { "6", "7" }, NewsIds());
            Assert.Contains("[<a href='?SortID=1&page=1'>1</a>] [<a href='?SortID=1&page=2'><b>2</b></a>]", browser.Html);
        }

        private string[] NewsIds()
        {
            var ids = new System.Collections.Generic.List<string>();
            // IDs come in page order from the unquoted NewsView hrefs of sort 1, which end at the
            // >.
            foreach (Match m in Regex.Matches(browser.Html, "NewsView.aspx\\?ID=(\\d+)&SortID=1>")) ids.Add(m.Groups[1].Value);
            return ids.ToArray();
        }

        /// <summary>
        /// Each row gives a category ID, its name, the width style of its items (null skips the
        /// style check, as for category 1), and a fragment of one item. For categories 1 to 5 that
        /// fragment carries margin-right:0px.
        /// </summary>
        [Theory]
        [InlineData("1", "单图产品", null, "<li style=\"margin-right:0px;\"><a href=\"ProductView.aspx?SortID=1&ID=1\">")]
        [InlineData("2", "三图产品", "width:215px", "<li style=\"margin-right:0px;\"><a href=\"ProductView.aspx?SortID=2&ID=4\">")]
        [InlineData("3", "四图产品", "width:160px", "<li style=\"margin-right:0px;\"><a href=\"ProductView.aspx?SortID=3&ID=8\">")]
        [InlineData("4", "单列图文", "width:600px", "<li style=\"margin-right:0px;\"><div style='float:left;'><a href=\"ProductView.aspx?SortID=4&ID=9\">")]
        [InlineData("5", "双列图文", "width:340px", "<li style=\"margin-right:0px;\"><div style='float:left;'><a href=\"ProductView.aspx?SortID=5&ID=11\">")]
        [InlineData("6", "表格产品", "width:630px", "<div style='float:left;text-align:left;width:120px;height:110px;margin-left:2px;background:#efefef;'>规格A</div>")]
        public void ProductCategory_ShowsItsLayout(string sortId, string sortName, string style, string item)
        {
            browser.Get("/Template/web001/product/index.aspx?SortID=" + sortId);
            Assert.Contains(sortName + "-示例企业网站", browser.Html);
            // Every category page opens the category content block before the products.
            Assert.Contains("<div style='float:left;width:100%;height:auto;'><p>", browser.Html);
            if (style != null) Assert.Contains("list-style-type:none;text-align:center;line-height:20px;" + style + ";", browser.Html);
            Assert.Contains(item, browser.Html);
        }

        [Fact]
        public void ProductCategory_ListsItsChildCategoryProductsAfterItsOwn()
        {
            browser.Get("/Template/web001/product/index.aspx?SortID=2");
            string html = browser.Html;
            Assert.Contains("<li><a href=\"ProductView.aspx?SortID=2&ID=2\">", html);
            Assert.Contains("<li><a href=\"ProductView.aspx?SortID=2&ID=3\">", html);
            // Category 7 is a child of category 2, and its product 13 must follow category 2's own
            // product 4.
            Assert.True(html.IndexOf("ID=4\"") < html.IndexOf("<li><a href=\"ProductView.aspx?SortID=7&ID=13\">"));
        }

        [Fact]
        public void ProductDetail_ShowsContentUnderTheCategoryTitle()
        {
            browser.Get("/Template/web001/product/ProductView.aspx?SortID=2&ID=3");
            Assert.Contains("三图产品-示例企业网站", browser.Html);
            // The detail page uses the category's name in the title and shows the product content
            // in the same block as category pages.
            Assert.Contains("<div style='float:left;width:100%;height:auto;'><p>三图二详情</p></div>", browser.Html);
        }

        [Fact]
        public void SiteClosed_ShowsOnlyTheTips()
        {
            string config = Path.Combine(site.Root, "App_Data", "Site.config");
            string open = File.ReadAllText(config);
            // Flips viewFlag in the settings file itself and writes the exact original text back
            // in finally, so other tests see the site open again.
            File.WriteAllText(config, open.Replace("<viewFlag>True</viewFlag>", "<viewFlag>False</viewFlag>"));
            try
            {
                browser.Get("/Template/web001/News/index.aspx");
                // A closed site answers with the tips text alone and nothing else of the page.
                Assert.Equal("<br><br><br><center>网站维护中，请稍后访问。", browser.Html);
            }
            finally
            {
                File.WriteAllText(config, open);
            }
        }
    }
}
