<%@ Page Language="C#" Inherits="evleren.sk.AdminBase" %>
<%-- Test page, copied into the test's copy of the site: calls the helpers that need a running site. --%>
<script runat="server">void Page_Init(object sender, EventArgs e) { Response.Write("Init=[ran]\n"); }</script>
<%
    evleren.sk.PageBase pageBase = new evleren.sk.PageBase();
    Response.Write("ReplaceTag=[" + evleren.sk.PageBase.ReplaceTag("a{NoSuchTag}b{company}") + "]\n");
    Response.Write("InfoContent=[" + evleren.sk.PageBase.GetInfoContent("1") + "|" + evleren.sk.PageBase.GetInfoContent("x") + "]\n");
    Response.Write("TemplateID=[" + pageBase.GetTemplateID("16") + "|" + pageBase.GetTemplateID("999") + "]\n");
    Response.Write("TemplateName=[" + pageBase.GetTemplateName("1") + "|" + pageBase.GetTemplateName("999") + "]\n");
    Response.Write("Locate=[" + evleren.sk.PageBase.SetLocate(evleren.sk.PageBase.LoadPageData("17"), "page") + "]\n");
    Response.Write("CheckAdmin=[" + CheckAdmin("Product") + "|" + CheckAdmin("Member") + "]\n");
    Response.Write("RoleMark=[" + GetRoleMark("edits") + "|" + GetRoleMark("nobody") + "]\n");
    Response.Write("WriteFile=[" + evleren.sk.PageBase.WriteFile("~/App_Data/Site.config").Contains("<SiteDir>/Template/web001</SiteDir>") + "]\n");
    Response.Write("ToSQL=[" + evleren.sk.SqlHelper.ToSQL("O'Brien", evleren.sk.SqlHelper.FIELD_TYPE_Text) + "|" + evleren.sk.SqlHelper.ToSQL("", evleren.sk.SqlHelper.FIELD_TYPE_Text)
        + "|" + evleren.sk.SqlHelper.ToSQL("1,5", evleren.sk.SqlHelper.FIELD_TYPE_Number) + "|" + evleren.sk.SqlHelper.Quote("a'b") + "|" + evleren.sk.SqlHelper.Quote(null) + "]\n");
    evleren.sk.Admin_Login.Error("出错了");
    Response.Write("\nWriteFileMissing=[");
    evleren.sk.PageBase.WriteFile("~/App_Data/missing.txt");
    Response.Write("]\n");
%>
