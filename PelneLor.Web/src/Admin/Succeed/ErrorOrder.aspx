<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Succeed.ErrorOrder" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>操作失败</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label2" runat="server" Text="操作失败" /></h3>
    <div>订单 <%= OrderID %>：<%= Key %></div>
    <p><a href="../Orders/orderInfo.aspx?OrderID=<%= Server.UrlEncode(OrderID) %>">订单信息</a> <a href="javascript:history.back()">返回</a></p>
    </form>
</body>
</html>
