<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.lookMoneyInfo" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>支付详细信息</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 支付详细信息</div>
    <h4><asp:Label ID="Label1" runat="server" /></h4>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>金额：</td><td><asp:Label ID="Label3" runat="server" /> 元</td></tr>
        <tr><td>支付日期：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
        <tr><td>备注：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
        <tr><td>录入人：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
        <tr><td>录入时间：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
    </table>
    <p><a href="javascript:history.back()">返回</a></p>
    </form>
</body>
</html>
