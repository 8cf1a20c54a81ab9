<%@ Page Language="C#" AutoEventWireup="true" Inherits="evleren.index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
</body>
</html>
