<%@ Page Language="C#" %>
<div class="ProductSlide"><ul>
<li><a href="/Template/web001/product/ProductView.aspx?SortID=2&ID=2"><img src="/Template/web001/product/images/p1.jpg" alt="三图一" /></a></li>
<li><a href="/Template/web001/product/ProductView.aspx?SortID=3&ID=5"><img src="/Template/web001/product/images/p1.jpg" alt="四图一" /></a></li>
</ul></div>
