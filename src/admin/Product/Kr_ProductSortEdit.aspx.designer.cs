namespace evleren.admin.Product
{
    public partial class Kr_ProductSortEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head2;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label IDLabel1;

        protected global::System.Web.UI.WebControls.CheckBox viewFlagCheckBox;

        protected global::System.Web.UI.WebControls.CheckBox CommendCheckBox;

        protected global::System.Web.UI.WebControls.TextBox SortNameTextBox;

        protected global::System.Web.UI.WebControls.DropDownList SortIDDropDownList1;

        protected global::System.Web.UI.WebControls.TextBox BigPicTextBox;

        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;

        protected global::System.Web.UI.WebControls.Button Button3;

        protected global::System.Web.UI.WebControls.TextBox SequenceTextBox;

        protected global::System.Web.UI.WebControls.TextBox AbstractTextBox;

        protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

        protected global::System.Web.UI.WebControls.RadioButtonList PDRadioButtonList;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PDCS1;

        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PDCS2;

        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList2;

        protected global::System.Web.UI.WebControls.Button UpdateButton;

        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
