/*
 * Provides a base page for admin screens with admin login and permission checks, alert and
 * redirect helpers, and a quote escaper for SQL text. CheckAdmin with a name and password looks up
 * Kr_Admin and Kr_Role, then stores the admin's details and combined permission string in the
 * session. Later pages read that string through CheckAdmin(Mark) or read the session keys
 * directly. Redirects go through RedirectHelper, which uses a server redirect or registers a
 * client script, depending on target and features.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using evleren.sk;

namespace evleren.sk
{
    public class AdminBase : System.Web.UI.Page
    {

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }


        /// <summary>
        /// Read from GetInc on each page instance, so derived pages see the settings as they stood
        /// when their request began.
        /// </summary>
        public string SiteDir = GetInc.ToName("SiteDir");
        public string SiteName = GetInc.ToName("SiteName");
        public string Email = GetInc.ToName("Email");
        public string Address = GetInc.ToName("Address");
        public string keywords = GetInc.ToName("Keywords");
        public string description = GetInc.ToName("Descriptions");
        public string Copyright = GetInc.ToName("Copyright");
        public string viewFlag = GetInc.ToName("viewFlag");
        public string Tips = GetInc.ToName("Tips");



        /*系统登陆方法*/
        public void AdminLogin()
        {
            // The admin counts as signed in only when both the name and the permissions are in the
            // session.
            if (Session["AdminName"] != null && Session["AdminCompetence"] != null)
            {
                evleren.sk.AdminBase.RedirectHelper.Redirect("main.aspx", "_parent", "");

            }
            else
            {
                evleren.sk.AdminBase.RedirectHelper.Redirect("login.aspx", "_parent", "");
            }

        }

        public bool CheckAdmin(string Login_AdminName, string Login_Password)
        {
            string AdminName = null;
            string Password = null;
            string Role = null;
            string Competence = null;
            string RoleMark = null;
            string LastLoginTime = null;
            string LastLoginIP = null;


            // The password is compared as its MD5 form from Admin_Login, so the table must store
            // the same hash. Only the first matching row is used.
            string sqlStr = "Select * From Kr_Admin where AdminName='" + SqlText(Login_AdminName) + "' and Password='" + Admin_Login.MD5(Login_Password) + "'";
            DataSet myDataSet = sk.SqlHelper.CreateDataSet(sqlStr);
            if (myDataSet.Tables[0].Rows.Count > 0)
            {
                AdminName = myDataSet.Tables[0].Rows[0]["AdminName"].ToString();
                Password = myDataSet.Tables[0].Rows[0]["Password"].ToString();
                Role = myDataSet.Tables[0].Rows[0]["Role"].ToString();
                Competence = myDataSet.Tables[0].Rows[0]["Competence"].ToString();
                LastLoginTime = myDataSet.Tables[0].Rows[0]["LastLoginTime"].ToString();
                LastLoginIP = myDataSet.Tables[0].Rows[0]["LastLoginIP"].ToString();
                RoleMark = GetRoleMark(Role);
                // The role's mark goes before a "|" and the admin's own permissions. For example,
                // mark "A" and competence "B,C" give "A|B,C". An unknown role gives "|B,C".
                Competence = RoleMark + "|" + Competence;
                // Session.Timeout is in minutes, so the login lasts 20 idle minutes.
                Session.Timeout = 20;
                Session["AdminName"] = AdminName;
                Session["AdminPassword"] = Password;
                Session["AdminRole"] = Role;
                Session["AdminCompetence"] = Competence;
                // The session keeps the previous login time and IP, read before the UPDATE below
                // replaces them. The main page therefore shows the earlier visit.
                Session["AdminLastLoginTime"] = LastLoginTime;
                Session["AdminLastLoginIP"] = LastLoginIP;


                //更新最后登录时间


                string strLastTime = System.DateTime.Now.ToString();
                string strLastIP = this.Page.Request.UserHostAddress;
                sqlStr = "UPDATE Kr_Admin set LastLoginTime='" + SqlText(strLastTime) + "' ,LastLoginIP='" + SqlText(strLastIP) + "' where AdminName='" + SqlText(AdminName) + "'";
                sk.SqlHelper.dosql(sqlStr);




                return true;
            }
            else
            {
                return false;
            }
        }

        /*验证指定的访问权限是否存在*/

        public bool CheckAdmin(string Mark)
        {
            string Competence = Convert.ToString(Session["AdminCompetence"]);

            // This is a plain substring test on the combined string. Any mark found anywhere in
            // it, even inside a longer entry, passes. With no session value the string is empty
            // and any non-empty mark fails.
            if (Competence.IndexOf(Mark) > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /*得到指定角色权限*/
        public string GetRoleMark(string Role)
        {
            string Mark = "";
            string sqlStr = "Select * From Kr_Role where Role='" + SqlText(Role) + "'";
            DataSet myDataSet = sk.SqlHelper.CreateDataSet(sqlStr);
            if (myDataSet.Tables[0].Rows.Count > 0)
            {
                Mark = myDataSet.Tables[0].Rows[0]["Mark"].ToString();
            }
            // Returns an empty string when the role has no row in Kr_Role.
            return Mark;
        }

        //转义SQL字符串中的单引号
        protected static string SqlText(string value)
        {
            // Doubling each single quote keeps the value inside a quoted SQL literal. Null becomes
            // an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        //显示信息并跳转
        public void message(string msg, string url)
        {
            // Writes straight to the response stream, so the script comes before or after the page
            // markup, depending on when it is called.
            System.Web.HttpContext.Current.Response.Write("<script language=javascript>alert('" + msg + "');window.location='" + url + "'</script>");
        }

        //显示信息返回
        public void message(string msg)
        {
            System.Web.HttpContext.Current.Response.Write("<script language=javascript>alert('" + msg + "');history.back();</script>");

        }

        //显示信息alert
        public void MsgBox(string msg)
        {
            // The key is always an empty string with this page's type, so a second MsgBox call in
            // the same request is not registered again.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('" + msg + "');", true);

        }

        /*--------------------------------跳转函数--------------------------------------------*/

        public class RedirectHelper
        {
            public static void Redirect(string url, string target, string windowFeatures)
            {
                HttpContext context = HttpContext.Current;
                // Only an empty or "_self" target with no window features leads to a server
                // redirect. Response.Redirect(url) ends the response.
                if ((String.IsNullOrEmpty(target) ||
                  target.Equals("_self", StringComparison.OrdinalIgnoreCase)) &&
                  String.IsNullOrEmpty(windowFeatures))
                {
                    context.Response.Redirect(url);
                }
                else
                {
                    // The cast throws if the current handler is not a Page. It is null only when
                    // there is no handler.
                    Page page = (Page)context.Handler;
                    if (page == null)
                    {
                        throw new InvalidOperationException(
                            "Cannot redirect to new window.");
                    }
                    url = page.ResolveClientUrl(url);
                    string script;
                    if (!String.IsNullOrEmpty(windowFeatures))
                    {
                        script = @"window.open(""{0}"", ""{1}"", ""{2}"");";
                    }
                    else
                    {
                        script = @"window.open(""{0}"", ""{1}"");";
                    }

                    // For example, ("login.aspx", "_parent", "") gives window.open("login.aspx",
                    // "_parent"); after the URL is resolved for the client.
                    script = String.Format(script, url, target, windowFeatures);
                    // The fixed key "Redirect" means only the first redirect script registered for
                    // a page type in a request is emitted.
                    page.ClientScript.RegisterStartupScript(
                        page.GetType(),
                        "Redirect",
                        script,
                        true);
                }
            }
        }
    }
}
