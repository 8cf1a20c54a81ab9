<%@ Page Language="C#" AutoEventWireup="true" Inherits="evleren.Account.ChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>更改密码</title>
</head>
<body>
    <form id="form1" runat="server">
    <h2>更改密码</h2>
    <asp:ChangePassword ID="ChangeUserPassword" runat="server" EnableViewState="false" RenderOuterTable="false"
        PasswordLabelText="旧密码：" CancelButtonText="取消" NewPasswordLabelText="新密码：" ConfirmNewPasswordLabelText="确认新密码："
        ChangePasswordTitleText="" ChangePasswordButtonText="更改密码" ChangePasswordFailureText="密码不正确或新密码无效。" SuccessText="密码已成功更改！" />
    </form>
</body>
</html>
