<%@ Application Inherits="evleren.Global" Language="C#" %>
