namespace evleren.admin
{
    public partial class main2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.Timer Timer1;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.UpdatePanel upPanel;
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
