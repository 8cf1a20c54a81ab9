/*
 * Tests the site's string, SQL and hashing helpers by calling them directly. The helpers that need
 * a running site are tested by fetching rules.aspx and reading its name=[value] markers out of the
 * returned HTML. SiteRulesTests shares one running Site through the "site" collection, and each
 * test instance builds its own Browser, so it starts with no cookies.
 */
using System.Text.RegularExpressions;
using evleren.sk;
using Xunit;

namespace evleren.Tests
{
    public class RulesTests
    {
        [Fact]
        public void GetStrAndGetLength_CountCjkAsTwo()
        {
            // "abcdefghijkl" measures 12 against a limit of 10, so getStr keeps 7 characters and
            // adds "..." to fill exactly 10. The next line shows that a string already at the
            // limit comes back unchanged.
            Assert.Equal("abcdefg...", PageBase.getStr("abcdefghijkl", 10));
            Assert.Equal("abcdefghij", PageBase.getStr("abcdefghij", 10));
            // Each CJK character counts as two, so this six-character title measures 12 at limit
            // 10 and keeps three characters (6) plus "...".
            Assert.Equal("公司新...", PageBase.getStr("公司新闻标题", 10));
            Assert.Equal("公司新闻", PageBase.getStr("公司新闻", 8));
            Assert.Equal(0, PageBase.GetLength(""));
            // The length is 1+1+2+2+1 = 7: ASCII letters count one and each CJK character counts
            // two.
            Assert.Equal(7, PageBase.GetLength("ab公司c"));
            Assert.Equal(2, PageBase.GetLength("?"));
        }

        [Fact]
        public void ToSqlInt_TurnsAnythingButAnIntegerIntoZero()
        {
            Assert.Equal("12", PageBase.ToSqlInt("12"));
            // Input that is not a plain integer, such as an injected condition, becomes "0" and
            // not the leading digit.
            Assert.Equal("0", PageBase.ToSqlInt("1 or 1=1"));
        }

        [Fact]
        public void Md5_IsTheMiddleSixteenHexDigits()
        {
            Assert.Equal("7bbd73250516f069", Admin_Login.MD5("admin123"));
        }
    }

    /// <summary>The helpers that need a running site, through rules.aspx in the test's copy of it.</summary>
    [Collection("site")]
    public class SiteRulesTests
    {
        private readonly Browser browser;

        public SiteRulesTests(Site site)
        {
            browser = new Browser(site);
        }

        private string Line(string name)
        {
            // The lazy group stops at the first ], and Singleline lets a value span lines. A
            // missing marker gives an empty string, because a failed Match has empty groups.
            return Regex.Match(browser.Html, name + "=\\[(.*?)\\]", RegexOptions.Singleline).Groups[1].Value;
        }

        [Fact]
        public void PageHelpers_FallBackWhenNoRowMatches()
        {
            browser.Get("/rules.aspx");
            Assert.Equal("ab示例企业网站", Line("ReplaceTag"));
            Assert.Equal("示例企业成立于2000年。|", Line("InfoContent"));
            Assert.Equal("1|0", Line("TemplateID"));
            Assert.Equal("Site_index.Master|Site.Master", Line("TemplateName"));
            Assert.Equal("<a href=/Template/web001/index.aspx>首页</a> > <a href=/Template/web001/News/index.aspx>新闻中心</a>", Line("Locate"));
            Assert.Equal("True", Line("WriteFile"));
            // rules.aspx joins the results of several calls with |, and the expected text shows
            // single quotes doubled.
            Assert.Equal("'O''Brien'|Null|1.5|a''b|", Line("ToSQL"));
            // The message of the missing-file exception is written into the page, so only its
            // opening and the file name are matched.
            Assert.Matches("WriteFileMissing=\\[Could not find[^\\]]*missing.txt[^\\]]*$", browser.Html);
            Assert.Contains("<div style=\"position:absolute;top:65px;left:55px;\">出错了</div>", browser.Html);
            Assert.Contains("background:url(/admin/images/error.png)", browser.Html);
        }

        [Fact]
        public void AdminBase_RaisesTheInitEventOfItsPages()
        {
            browser.Get("/rules.aspx");
            Assert.Equal("ran", Line("Init"));
        }

        [Fact]
        public void CheckAdminMark_ReadsTheSignedInCompetence()
        {
            browser.Get("/rules.aspx");
            Assert.Equal("False|False", Line("CheckAdmin"));
            // The Get must come first: Post reuses the hidden fields of the page last read.
            browser.Get("/admin/login.aspx");
            browser.Post("/admin/login.aspx", "AdminNameTextBox", "admin", "PasswordTextBox", "admin123", "LoginButton", "登录");
            browser.Get("/rules.aspx");
            // After login the first check turns True, while the second stays False.
            Assert.Equal("True|False", Line("CheckAdmin"));
            Assert.Equal("SK_Edits|", Line("RoleMark"));
        }
    }
}
