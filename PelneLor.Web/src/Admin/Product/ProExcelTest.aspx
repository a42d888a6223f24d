<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ProExcelTest" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Excel</title></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
