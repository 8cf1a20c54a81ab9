<%@ Page Language="C#" %>
<ul class="BottomMenu">
<li><a href="/Template/web001/index.aspx">首页</a></li>
<li><a href="/Template/web001/product/index.aspx?SortID=1">产品中心</a></li>
</ul>
