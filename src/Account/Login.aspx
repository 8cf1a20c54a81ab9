<%@ Page Language="C#" AutoEventWireup="true" Inherits="evleren.Account.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <h2>登录</h2>
    <p>请输入用户名和密码。<asp:HyperLink ID="RegisterHyperLink" runat="server" EnableViewState="false">注册</asp:HyperLink>（如果您没有帐户）。</p>
    <asp:Login ID="LoginUser" runat="server" EnableViewState="false" RenderOuterTable="false"
        UserNameLabelText="用户名：" PasswordLabelText="密码：" LoginButtonText="登录" RememberMeText="保持登录状态"
        FailureText="登录失败，请重试。" TitleText="" />
    </form>
</body>
</html>
