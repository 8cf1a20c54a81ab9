/*
 * Site root page built on PageBase; its load handler does nothing, on the first request or on a
 * postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using evleren.sk;

namespace evleren
{
    public class index : PageBase
    {
        protected HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
               



            }
        }
    }
}
