// Stand-in for the SQL Server membership store (SqlMembershipProvider), which has no database here:
// it knows the one account that web.config gives it (userName, password) and checks and changes that
// password for the life of the process. The members that the Login and ChangePassword controls do
// not call throw NotSupportedException.
using System;
using System.Collections.Specialized;
using System.Web.Security;

namespace evleren
{
    public class WebConfigMembershipProvider : MembershipProvider
    {
        private string userName;
        private string password;

        public override void Initialize(string name, NameValueCollection config)
        {
            userName = config["userName"];
            password = config["password"];
            config.Remove("userName");
            config.Remove("password");
            base.Initialize(name, config);
        }

        public override bool ValidateUser(string username, string password)
        {
            // Unlike SqlMembershipProvider, which counts failures and locks the account, a failed
            // check here is never counted, though MaxInvalidPasswordAttempts reports 5.
            return string.Equals(username, userName, StringComparison.OrdinalIgnoreCase) && password == this.password;
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            // No argument or length checks: SqlMembershipProvider throws ArgumentException for a
            // new password shorter than MinRequiredPasswordLength.
            if (!ValidateUser(username, oldPassword))
            {
                return false;
            }
            password = newPassword;
            return true;
        }

        public override string ApplicationName { get; set; }
        /// <summary>
        /// Fixed values: SqlMembershipProvider reads these from its configuration and by default
        /// requires seven characters, question and answer, unique emails and hashed passwords.
        /// </summary>
        public override bool EnablePasswordReset { get { return false; } }
        public override bool EnablePasswordRetrieval { get { return false; } }
        public override int MaxInvalidPasswordAttempts { get { return 5; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return 0; } }
        public override int MinRequiredPasswordLength { get { return 1; } }
        public override int PasswordAttemptWindow { get { return 10; } }
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Clear; } }
        public override string PasswordStrengthRegularExpression { get { return ""; } }
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override bool RequiresUniqueEmail { get { return false; } }

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(string username, bool userIsOnline) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
    }
}
