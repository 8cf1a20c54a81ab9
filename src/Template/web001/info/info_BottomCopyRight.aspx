<%@ Page Language="C#" %>
<div class="CopyRight"><%= evleren.sk.GetInc.ToName("Copyright") %></div>
