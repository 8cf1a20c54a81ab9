/*
 * Drives the member account pages end to end. An anonymous request for the change-password page
 * must redirect to login. A wrong password must show the login page again with its failure text,
 * and the right one must redirect back to the page named in ReturnUrl. The password-change test
 * changes the shared member account's password and restores member123 in a finally block, because
 * the running site keeps the new password and other tests sign in with the old one.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace evleren.Tests
{
    [Collection("site")]
    public class AccountPagesTests
    {
        private const string ChangePasswordPage = "/Account/ChangePassword.aspx";
        /// <summary>
        /// Prefix of the posted names of the fields inside the ChangePassword control's template,
        /// as the page renders them.
        /// </summary>
        private const string Field = "ChangeUserPassword$ChangePasswordContainerID$";
        private readonly Browser browser;

        public AccountPagesTests(Site site)
        {
            browser = new Browser(site);
        }

        private HttpResponseMessage SignIn(string password)
        {
            browser.Get("/Account/Login.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx");
            return browser.Post("/Account/Login.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx",
                "LoginUser$UserName", "member", "LoginUser$Password", password, "LoginUser$LoginButton", "登录");
        }

        [Fact]
        public void Login_SendsAnonymousVisitorsThereAndSignsInWithTheRightPassword()
        {
            var response = browser.Get(ChangePasswordPage);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/Account/Login.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx", response.Headers.Location.OriginalString);
            browser.Get(response.Headers.Location.OriginalString);
            Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx\"", browser.Html);

            // A failed login answers 200 with the login page again, not a redirect.
            Assert.Equal(HttpStatusCode.OK, SignIn("wrong").StatusCode);
            Assert.Contains("登录失败，请重试。", browser.Html);
            response = SignIn("member123");
            Assert.Equal(ChangePasswordPage, response.Headers.Location.OriginalString);
            Assert.Equal(HttpStatusCode.OK, browser.Get(ChangePasswordPage).StatusCode);
        }

        [Fact]
        public void ChangePassword_ChecksTheOldPasswordAndTheNewOneSignsIn()
        {
            SignIn("member123");
            browser.Get(ChangePasswordPage);
            // A wrong current password must not change anything, so the success text stays absent.
            Change("wrong", "new456");
            Assert.DoesNotContain("密码已成功更改！", browser.Html);
            Change("member123", "new456");
            Assert.Contains("密码已成功更改！", browser.Html);
            try
            {
                // After the change, the old password gets the login page back (200) and the new
                // one gets a redirect (302).
                Assert.Equal(HttpStatusCode.OK, SignIn("member123").StatusCode);
                Assert.Equal(HttpStatusCode.Found, SignIn("new456").StatusCode);
            }
            finally
            {
                // The page is loaded again before posting, as in every change here, and the
                // password goes back to member123 even when an assertion above fails.
                browser.Get(ChangePasswordPage);
                Change("new456", "member123");
            }
        }

        private void Change(string current, string next)
        {
            browser.Post(ChangePasswordPage, Field + "CurrentPassword", current, Field + "NewPassword", next, Field + "ConfirmNewPassword", next,
                Field + "ChangePasswordPushButton", "更改密码");
        }
    }
}
