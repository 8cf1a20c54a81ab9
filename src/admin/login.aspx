<%@ Page Language="C#" AutoEventWireup="true" Inherits="evleren.admin.login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>管理登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <table style="margin:100px auto;">
        <tr><td>用户名：</td><td><asp:TextBox ID="AdminNameTextBox" runat="server" /></td></tr>
        <tr><td>密　码：</td><td><asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:Button ID="LoginButton" runat="server" Text="登录" OnClick="LoginButton_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
