/*
 * Home page of the web001 template: it loads page record 16, titles the page from it, and renders
 * the page content after ReplaceTag, followed by the output of product/ProductSlide.aspx.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using evleren.sk;
namespace evleren.Template.web001
{
    public class index : evleren.sk.PageBase
    {
        protected Literal LocateLiteral;
        protected Literal Literal1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string PageID = "16";//请定义静态显示的页面ID
            DataSet ds = LoadPageData(PageID);
            Page.Title = SetPageTitle(ds, "page");
            Literal1.Text = ReplaceTag(GetPageContent(ds));
            //默认增加幻灯片显示;
            Literal1.Text += ReadAspxContent("product/ProductSlide.aspx"); 
        }
    }
}
