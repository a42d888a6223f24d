<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.OrderFrom" %>
<html>
<head><title>订单</title></head>
<body>
    <form id="form1" runat="server">
        <p><a href="Dynamic/myOrderList.aspx">我的订单</a></p>
    </form>
</body>
</html>
