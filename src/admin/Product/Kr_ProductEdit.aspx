<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="evleren.admin.Product.Kr_ProductEdit" %>
<%@ Register Assembly="evleren" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head id="Head2" runat="server">
    <meta charset="utf-8" />
    <title>产品编辑</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <table>
        <tr><td>编号：</td><td><asp:Label ID="IDLabel1" runat="server" /></td></tr>
        <tr><td>属性：</td><td><asp:CheckBox ID="viewFlagCheckBox" runat="server" Text="显示" Checked="true" />
            <asp:CheckBox ID="CommendCheckBox" runat="server" Text="推荐" />
            <asp:CheckBox ID="CheckBox1" runat="server" Visible="false" /><asp:CheckBox ID="CheckBox2" runat="server" Visible="false" /></td></tr>
        <tr><td>产品名称：</td><td><asp:TextBox ID="TitleTextBox" runat="server" Width="400" OnTextChanged="TitleTextBox_TextChanged" /></td></tr>
        <tr><td>所属分类：</td><td><asp:DropDownList ID="SortIDDropDownList1" runat="server" /></td></tr>
        <tr><td>小图：</td><td><asp:TextBox ID="SmallPicTextBox" runat="server" Width="300" />
            <input id="File2" type="file" runat="server" /><asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /></td></tr>
        <tr><td>大图：</td><td><asp:TextBox ID="BigPicTextBox" runat="server" Width="300" />
            <input id="File3" type="file" runat="server" /><asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" /></td></tr>
        <tr><td>产品说明书：</td><td><asp:TextBox ID="CpsmsTextBox" runat="server" Width="300" />
            <input id="File1" type="file" runat="server" /><asp:Button ID="Button3" runat="server" Text="上传" OnClick="Button3_Click1" /></td></tr>
        <tr><td>产品参数：</td><td><asp:TextBox ID="CpcsTextBox" runat="server" Width="300" />
            <input id="File4" type="file" runat="server" /><asp:Button ID="Button4" runat="server" Text="上传" OnClick="Button4_Click1" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="SequenceTextBox" runat="server" /></td></tr>
        <tr><td>简介：</td><td><asp:TextBox ID="AbstractTextBox" runat="server" Width="400" TextMode="MultiLine" /></td></tr>
        <tr><td>详细内容：</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" Width="600" Height="300" /></td></tr>
        <tr><td></td><td><asp:Button ID="UpdateButton" runat="server" Text="保存" OnClick="UpdateButton_Click" />
            <asp:Button ID="CancelButton" runat="server" Text="取消" /></td></tr>
    </table>
    </form>
</body>
</html>
