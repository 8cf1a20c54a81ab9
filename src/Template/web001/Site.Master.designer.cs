namespace evleren.Template.web001
{
    public partial class Site
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal TopMenu_Literal;
        protected global::System.Web.UI.WebControls.Literal TopPic_Literal;
        protected global::System.Web.UI.WebControls.Literal MainMenu_Literal;
        protected global::System.Web.UI.WebControls.Literal LeftInfo_Literal;
        protected global::System.Web.UI.WebControls.Literal Location_Literal;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
        protected global::System.Web.UI.WebControls.Literal CopyRight_Literal;
        protected global::System.Web.UI.WebControls.Literal BottomMenu_Literal;
    }
}
