<%@ Page Language="C#" %>

<li><a href="/Template/web001/product/index.aspx?SortID=1">单图产品</a></li>
<li><a href="/Template/web001/product/index.aspx?SortID=2">三图产品</a></li>
<li><a href="/Template/web001/product/index.aspx?SortID=3">四图产品</a></li>
<li><a href="/Template/web001/product/index.aspx?SortID=4">单列图文</a></li>
<li><a href="/Template/web001/product/index.aspx?SortID=5">双列图文</a></li>
<li><a href="/Template/web001/product/index.aspx?SortID=6">表格产品</a></li>
