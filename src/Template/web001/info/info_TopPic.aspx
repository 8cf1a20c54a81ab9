<%@ Page Language="C#" %>
<div class="TopPic"><img src="/Template/web001/product/images/p1.jpg" alt="" /></div>
