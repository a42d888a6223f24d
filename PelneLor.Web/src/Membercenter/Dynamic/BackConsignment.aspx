<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.BackConsignment" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>退货</title></head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/OrderList.aspx">店铺订单</a> 》 退货</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /> <a href="OrdersInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /> 元</td></tr>
        <tr><td>已付款：</td><td><asp:Label ID="Label5" runat="server" /> 元</td></tr>
        <tr><td>收货人：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
        <tr><td>配送方式：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
        <tr><td>退货日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
        <tr><td>经手人：</td><td><asp:TextBox ID="TextBox7" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox7" ErrorMessage="请填写经手人" Display="Dynamic" /></td></tr>
        <tr><td>退货原因：</td><td><asp:TextBox ID="TextBox8" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox8" ErrorMessage="请填写退货原因" Display="Dynamic" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="saveInfo" runat="server" Text="保存" OnClick="saveInfo_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
