<%@ Page Language="C#" AutoEventWireup="true" Inherits="evleren.admin.AdminHome" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网站管理</title>
</head>
<body>
    <form id="form2" runat="server">
    <div style="float:left;width:180px;">
        <ul>
            <li><a href="SK_WebSet.aspx" target="main">网站设置</a></li>
            <li><a href="Product/Kr_ProductEdit.aspx" target="main">添加产品</a></li>
            <li><a href="Product/Kr_ProductSortEdit.aspx" target="main">添加产品分类</a></li>
        </ul>
    </div>
    <iframe name="main" src="main2.aspx" style="float:left;width:780px;height:600px;border:0;"></iframe>
    </form>
</body>
</html>
