<%@ Page Language="C#" MasterPageFile="~/Template/web001/Site.Master" AutoEventWireup="true" Inherits="evleren.Template.web001.News.index" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Literal ID="LocateLiteral" runat="server" Visible="false" />
    <asp:Literal ID="Literal1" runat="server" />
</asp:Content>
