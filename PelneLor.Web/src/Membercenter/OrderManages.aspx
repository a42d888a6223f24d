<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.OrderManages" %>
<html>
<head><title>订单管理</title></head>
<body>
    <form id="form1" runat="server">
        <p><a href="Dynamic/myOrderList.aspx">我的订单</a> | <a href="Dynamic/orderCenter.aspx">订单中心</a></p>
    </form>
</body>
</html>
