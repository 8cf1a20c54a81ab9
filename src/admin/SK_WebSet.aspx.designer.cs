namespace evleren.admin
{
    public partial class SK_WebSet
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label IDLabel1;
        protected global::System.Web.UI.WebControls.CheckBox viewFlagCheckBox;
        protected global::System.Web.UI.WebControls.TextBox TipsTextBox;
        protected global::System.Web.UI.WebControls.TextBox SiteNameTextBox;
        protected global::System.Web.UI.WebControls.TextBox DomainnameTextBox;
        protected global::System.Web.UI.WebControls.TextBox SiteDirTextBox;
        protected global::System.Web.UI.WebControls.TextBox SiteUrlTextBox;
        protected global::System.Web.UI.WebControls.TextBox KeywordsTextBox;
        protected global::System.Web.UI.WebControls.TextBox DescriptionsTextBox;
        protected global::System.Web.UI.WebControls.TextBox CopyrightTextBox;
        protected global::System.Web.UI.WebControls.TextBox qq1TextBox;
        protected global::System.Web.UI.WebControls.TextBox msn1TextBox;
        protected global::System.Web.UI.WebControls.TextBox tel1TextBox;
        protected global::System.Web.UI.WebControls.TextBox email1TextBox;
        protected global::System.Web.UI.WebControls.Button UpdateButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
