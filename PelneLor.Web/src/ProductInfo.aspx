<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.ProductInfo" %>
<html>
<head><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
