/*
 * Shows the signed-in administrator's name, role, permissions and previous login time and IP from
 * the session, and a label that refreshes with the server time on each tick of Timer1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
 

namespace evleren.admin
{
    public partial class main2 : evleren.sk.AdminBase
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (Session["AdminName"] != null && Session["AdminCompetence"] != null)
                {

                }
                else
                {
                    // The "_parent" target makes Redirect register a client window.open script
                    // instead of ending the response, so this method goes on to build the literal.
                    evleren.sk.AdminBase.RedirectHelper.Redirect("login.aspx", "_parent", "");
                }
                // Each of the three known role codes maps to a display name. Any other value, a
                // missing one included, keeps the default label.
                string RoleName = "未指定角色";
                if (Convert.ToString(Session["AdminRole"]) == "systems") { RoleName = "系统管理员"; }
                if (Convert.ToString(Session["AdminRole"]) == "admins") { RoleName = "网站管理员"; }
                if (Convert.ToString(Session["AdminRole"]) == "edits") { RoleName = "信息录入员"; }
                Literal1.Text += "登录用户：" + Session["AdminName"];
                Literal1.Text += "\u3000角色：" + RoleName;
                Literal1.Text += "\u3000权限：" + Session["AdminCompetence"];
                Literal1.Text += "\u3000登录时间" + (Session["AdminLastLoginTime"]);
                Literal1.Text += "\u3000登录IP" + (Session["AdminLastLoginIP"]);
                Literal1.Text += "<br>";
            }
        }




        /// <summary>
        /// Runs on each Timer1 tick and writes the server's current local time into Label1.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {
            Label1.Text = DateTime.Now.ToString();
        }
}
}
