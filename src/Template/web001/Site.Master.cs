/*
 * Fills the shared page frame for the web001 template on the first request of each page, leaving
 * postbacks to view state. Its fields read site settings through GetInc.ToName when each instance
 * is built. Page_Load fills the menu, side, top and bottom literals from rendered .aspx fragments,
 * then copies the content page's location text into the frame.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace evleren.Template.web001
{
    public partial class Site : System.Web.UI.MasterPage
    {
        /// <summary>
        /// These initializers run once per master page instance, so each request reads the settings
        /// again rather than sharing cached values.
        /// </summary>
        public string SiteDir = sk.GetInc.ToName("SiteDir");
        public string SiteName = sk.GetInc.ToName("SiteName");
        public string Email = sk.GetInc.ToName("Email");
        public string Address = sk.GetInc.ToName("Address");
        public string keywords = sk.GetInc.ToName("Keywords");
        public string description = sk.GetInc.ToName("Descriptions");
        public string Copyright = sk.GetInc.ToName("Copyright");
        public string viewFlag = sk.GetInc.ToName("viewFlag");
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback the literals are not rebuilt; their text comes back from view state.
            if (!this.Page.IsPostBack)
            {
                GetLocation();
                MainMenu_Literal.Text = sk.PageBase.GetMenu();
                LeftInfo_Literal.Text = sk.PageBase.ReadAspxContent("product/Left_Product_Sort0.aspx");
                LeftInfo_Literal.Text += sk.PageBase.ReadAspxContent("info/info_001.aspx");
                TopMenu_Literal.Text = sk.PageBase.ReadAspxContent("info/info_TopMenu.aspx");
                TopPic_Literal.Text = sk.PageBase.ReadAspxContent("info/info_TopPic.aspx");
                CopyRight_Literal.Text = sk.PageBase.ReadAspxContent("info/info_BottomCopyRight.aspx");
                BottomMenu_Literal.Text = sk.PageBase.ReadAspxContent("info/info_BottomMenu.aspx");

            }
        }

        private void GetLocation()
        {

            // The content page must put a Literal with ID LocateLiteral inside MainContent.
            // Without one, FindControl gives null, the as-cast stays null and reading Text throws
            // a NullReferenceException.
            Location_Literal.Text += (MainContent.FindControl("LocateLiteral") as Literal).Text;
        }

    }
}
