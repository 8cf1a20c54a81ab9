/*
 * Admin home page that sends the visitor to login.aspx unless the session holds both AdminName and
 * AdminCompetence.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using evleren.sk;
namespace evleren.admin
{
    public class AdminHome : AdminBase
    {
        protected HtmlForm form2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AdminName"] != null && Session["AdminCompetence"] != null)
            {
            }
            else
            {
                // Redirect ends the current response, so nothing after it runs.
                Response.Redirect("login.aspx");
            }
        }
    }
}
