<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Succeed.SueeccdOrder" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>操作成功</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label2" runat="server" Text="操作成功" /></h3>
    <div>订单 <%= OrderId %>：<%= Key %>信息保存成功。</div>
    <p><a href="../Orders/orderInfo.aspx?OrderID=<%= Server.UrlEncode(OrderId) %>">订单信息</a> <a href="../Orders/orderList.aspx">订单列表</a></p>
    </form>
</body>
</html>
