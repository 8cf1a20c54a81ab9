<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="evleren.admin.Product.Kr_ProductSortEdit" %>
<%@ Register Assembly="evleren" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head id="Head2" runat="server">
    <meta charset="utf-8" />
    <title>产品分类编辑</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <table>
        <tr><td>编号：</td><td><asp:Label ID="IDLabel1" runat="server" /></td></tr>
        <tr><td>属性：</td><td><asp:CheckBox ID="viewFlagCheckBox" runat="server" Text="显示" Checked="true" />
            <asp:CheckBox ID="CommendCheckBox" runat="server" Text="推荐" /></td></tr>
        <tr><td>分类名称：</td><td><asp:TextBox ID="SortNameTextBox" runat="server" Width="400" /></td></tr>
        <tr><td>上级分类：</td><td><asp:DropDownList ID="SortIDDropDownList1" runat="server" /></td></tr>
        <tr><td>图片：</td><td><asp:TextBox ID="BigPicTextBox" runat="server" Width="300" />
            <input id="File1" type="file" runat="server" /><asp:Button ID="Button3" runat="server" Text="上传" OnClick="Button3_Click1" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="SequenceTextBox" runat="server" /></td></tr>
        <tr><td>简介：</td><td><asp:TextBox ID="AbstractTextBox" runat="server" Width="400" TextMode="MultiLine" /></td></tr>
        <tr><td>列表显示：</td><td>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <asp:PlaceHolder ID="PlaceHolder1" runat="server">
                        <asp:RadioButtonList ID="PDRadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="PDRadioButtonList_SelectedIndexChanged">
                            <asp:ListItem Value="0" Selected="True">不显示产品列表</asp:ListItem>
                            <asp:ListItem Value="1">图片列表</asp:ListItem>
                            <asp:ListItem Value="2">图文列表</asp:ListItem>
                        </asp:RadioButtonList>
                        <div id="PDCS1" runat="server">
                            <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
                                <asp:ListItem Value="1" Selected="True">每行一个</asp:ListItem>
                                <asp:ListItem Value="3">每行三个</asp:ListItem>
                                <asp:ListItem Value="4">每行四个</asp:ListItem>
                            </asp:RadioButtonList>
                        </div>
                        <div id="PDCS2" runat="server">
                            <asp:RadioButtonList ID="RadioButtonList2" runat="server" RepeatDirection="Horizontal">
                                <asp:ListItem Value="1" Selected="True">每行一个</asp:ListItem>
                                <asp:ListItem Value="2">每行两个</asp:ListItem>
                            </asp:RadioButtonList>
                        </div>
                    </asp:PlaceHolder>
                </ContentTemplate>
            </asp:UpdatePanel>
        </td></tr>
        <tr><td>详细内容：</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" Width="600" Height="300" /></td></tr>
        <tr><td></td><td><asp:Button ID="UpdateButton" runat="server" Text="保存" OnClick="UpdateButton_Click" />
            <asp:Button ID="CancelButton" runat="server" Text="取消" /></td></tr>
    </table>
    </form>
</body>
</html>
