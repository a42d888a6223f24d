<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.onlinePay" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>在线支付</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 在线支付</div>
    </form>
</body>
</html>
