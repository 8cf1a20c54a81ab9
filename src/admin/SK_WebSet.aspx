<%@ Page Language="C#" AutoEventWireup="true" Inherits="evleren.admin.SK_WebSet" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网站设置</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr><td>编号：</td><td><asp:Label ID="IDLabel1" runat="server" Text="1" /></td></tr>
        <tr><td>网站开放：</td><td><asp:CheckBox ID="viewFlagCheckBox" runat="server" /></td></tr>
        <tr><td>关闭提示：</td><td><asp:TextBox ID="TipsTextBox" runat="server" Width="400" /></td></tr>
        <tr><td>网站名称：</td><td><asp:TextBox ID="SiteNameTextBox" runat="server" Width="400" /></td></tr>
        <tr><td>域名：</td><td><asp:TextBox ID="DomainnameTextBox" runat="server" Width="400" /></td></tr>
        <tr><td>模板目录：</td><td><asp:TextBox ID="SiteDirTextBox" runat="server" Width="400" /></td></tr>
        <tr><td>网址：</td><td><asp:TextBox ID="SiteUrlTextBox" runat="server" Width="400" /></td></tr>
        <tr><td>关键字：</td><td><asp:TextBox ID="KeywordsTextBox" runat="server" Width="400" /></td></tr>
        <tr><td>网站描述：</td><td><asp:TextBox ID="DescriptionsTextBox" runat="server" Width="400" TextMode="MultiLine" /></td></tr>
        <tr><td>版权信息：</td><td><asp:TextBox ID="CopyrightTextBox" runat="server" Width="400" /></td></tr>
        <tr><td>QQ：</td><td><asp:TextBox ID="qq1TextBox" runat="server" /></td></tr>
        <tr><td>MSN：</td><td><asp:TextBox ID="msn1TextBox" runat="server" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="tel1TextBox" runat="server" /></td></tr>
        <tr><td>邮箱：</td><td><asp:TextBox ID="email1TextBox" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="UpdateButton" runat="server" Text="保存" OnClick="UpdateButton_Click" />
            <asp:Button ID="CancelButton" runat="server" Text="取消" CausesValidation="false" /></td></tr>
    </table>
    </form>
</body>
</html>
