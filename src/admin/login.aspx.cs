/*
 * Handles the admin sign-in button: the two text boxes go to CheckAdmin, and a match calls
 * AdminLogin, otherwise message shows a wrong-credentials notice.
 */
using System;
using System.Web.UI.WebControls;
using evleren.sk;

namespace evleren.admin
{
    public class login : AdminBase
    {
        protected TextBox AdminNameTextBox;
        protected TextBox PasswordTextBox;

        protected void LoginButton_Click(object sender, EventArgs e)
        {
            if (CheckAdmin(AdminNameTextBox.Text, PasswordTextBox.Text))
            {
                AdminLogin();
            }
            else
            {
                message("用户名或密码错误！");
            }
        }
    }
}
