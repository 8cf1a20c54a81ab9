/*
 * Master page for the web001 template that fills its header, menus, left column and footer with
 * shared HTML fragments. On the first request it takes the main menu from PageBase.GetMenu and
 * reads each fragment page through PageBase.ReadAspxContent, while content pages render into the
 * placeholders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using evleren.sk;
namespace evleren.Template.web001
{
    public class Site_index : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder HeadContent;
        protected HtmlForm form1;
        protected Literal TopMenu_Literal;
        protected Literal TopPic_Literal;
        protected Literal MainMenu_Literal;
        protected Literal LeftInfo_Literal;
        protected ContentPlaceHolder MainContent;
        protected Literal CopyRight_Literal;
        protected Literal BottomMenu_Literal;

        /// <summary>
        /// 读取网站跟目录;
        /// </summary>
        public String SiteDir = GetInc.ToName("SiteDir");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills the literals; on postbacks their text comes back from
            // view state.
            if (!Page.IsPostBack)
            {
                //显示主导航菜单;
                MainMenu_Literal.Text = PageBase.GetMenu();
                //左侧版块的信息就统一在此输入;
                LeftInfo_Literal.Text = PageBase.ReadAspxContent("product/Left_Product_Sort0.aspx");
                // This appends a second fragment, so the left column shows Left_Product_Sort0
                // followed by info_001.
                LeftInfo_Literal.Text += PageBase.ReadAspxContent("info/info_001.aspx");

                //显示顶部菜单菜单
                TopMenu_Literal.Text = PageBase.ReadAspxContent("info/info_TopMenu.aspx");
                //显示顶部图片
                TopPic_Literal.Text = PageBase.ReadAspxContent("info/info_TopPic.aspx");
                //显示底部版权信息
                CopyRight_Literal.Text = PageBase.ReadAspxContent("info/info_BottomCopyRight.aspx");
                //显示底部导航信息
                BottomMenu_Literal.Text = PageBase.ReadAspxContent("info/info_BottomMenu.aspx");


            }
        }
    }
}
