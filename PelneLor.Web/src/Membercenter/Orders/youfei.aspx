<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Orders.youfei" %>
<html>
<head><title>邮费</title></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
