using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using evleren.sk;

namespace evleren.admin
{
    public partial class SK_WebSet : AdminBase
    {
        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                string ID = "1";
                GetEditInfo(ID);
            }


        }

        private void GetEditInfo(string ID)
        {
            // The row is fixed to ID 1 in the SQL text, whatever the ID argument holds.
            string sqlStr = "Select * From Kr_Site where ID=1";
            DataSet bd = sk.SqlHelper.CreateDataSet(sqlStr);
            foreach (DataRow dr in bd.Tables[0].Rows)
            {

                // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case. A
                // NULL column becomes an empty string and throws a FormatException here.
                viewFlagCheckBox.Checked = Convert.ToBoolean(dr["viewFlag"].ToString());
                SiteNameTextBox.Text = dr["SiteName"].ToString();
                DomainnameTextBox.Text = dr["Domainname"].ToString();
                SiteDirTextBox.Text = dr["SiteDir"].ToString();
                KeywordsTextBox.Text = dr["Keywords"].ToString();
                DescriptionsTextBox.Text = dr["Descriptions"].ToString();
                CopyrightTextBox.Text = dr["Copyright"].ToString();
                TipsTextBox.Text = dr["Tips"].ToString();
                qq1TextBox.Text = dr["qq1"].ToString();
                msn1TextBox.Text = dr["msn1"].ToString();
                tel1TextBox.Text = dr["tel1"].ToString();
                email1TextBox.Text = dr["email1"].ToString();

            }
        }

        protected void UpdateButton_Click(object sender, EventArgs e)
        {
            bool viewFlag = this.viewFlagCheckBox.Checked;
            string SiteName = this.SiteNameTextBox.Text;
            string Domainname = this.DomainnameTextBox.Text;
            string SiteDir = this.SiteDirTextBox.Text;
            string Keywords = this.KeywordsTextBox.Text;
            string Descriptions = this.DescriptionsTextBox.Text;
            string Copyright = this.CopyrightTextBox.Text;
            string Tips = this.TipsTextBox.Text;

            string qq1 = this.qq1TextBox.Text;
            string tel1 = this.tel1TextBox.Text;
            string msn1 = this.msn1TextBox.Text;
            string email1 = this.email1TextBox.Text;

            // The bool is joined in as True or False. Each text value goes through SqlText, so
            // O'Neil is stored from O''Neil. CompanyName gets the site name text, as does
            // SiteName, and qq1, tel1 and msn1 are written only to the table.
            string sqlStr = "UPDATE Kr_Site set viewFlag=" + viewFlag + ",CompanyName='" + SqlText(SiteName) + "',SiteName='" + SqlText(SiteName) + "',Domainname='" + SqlText(Domainname) + "',SiteDir='" + SqlText(SiteDir) + "',Keywords='" + SqlText(Keywords) + "',Descriptions='" + SqlText(Descriptions) + "',Copyright='" + SqlText(Copyright) + "',Tips='" + SqlText(Tips) + "',qq1='" + SqlText(qq1) + "',tel1='" + SqlText(tel1) + "',msn1='" + SqlText(msn1) + "',email1='" + SqlText(email1) + "'WHERE ID =1";
            sk.SqlHelper.dosql(sqlStr);
            // The XML writes run after the table update and are not tied to it. If a write returns
            // false, the table already holds the new values and the XML may hold some of them.
            bool yes = evleren.sk.GetInc.UpXml("viewFlag", Convert.ToString(viewFlag));
            bool yes2 = evleren.sk.GetInc.UpXml("Tips", Tips);
            bool yes3 = evleren.sk.GetInc.UpXml("Domainname", Domainname);
            bool yes4 = evleren.sk.GetInc.UpXml("SiteDir", SiteDir);

            bool yes5 = evleren.sk.GetInc.UpXml("CompanyName", SiteName);
            bool yes6 = evleren.sk.GetInc.UpXml("SiteName", SiteName);
            bool yes7 = evleren.sk.GetInc.UpXml("Keywords", Keywords);
            bool yes8 = evleren.sk.GetInc.UpXml("Descriptions", Descriptions);
            bool yes9 = evleren.sk.GetInc.UpXml("Copyright", Copyright);
            bool yes10 = evleren.sk.GetInc.UpXml("Email", email1);
            // When any write fails, nothing is shown to the user.
            if (yes && yes2 && yes3 && yes4 && yes5 && yes6 && yes7 && yes8 && yes9 && yes10)
            {

                MsgBox("更新成功！");

            }
        }



    }


}
