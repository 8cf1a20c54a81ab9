<%@ Page Language="C#" %>
<ul class="TopMenu">
<li><a href="/Template/web001/index.aspx">首页</a></li>
<li><a href="/Template/web001/News/index.aspx">新闻中心</a></li>
</ul>
