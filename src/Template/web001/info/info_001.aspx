<%@ Page Language="C#" %>
<div class="LeftInfo"><h3>联系我们</h3>
<ul>
<li>电话：010-12345678</li>
<li>邮箱：<a href="mailto:info@example.com">info@example.com</a></li>
</ul></div>
