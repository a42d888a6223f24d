<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.CashPay" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>现金支付</title></head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/OrderList.aspx">店铺订单</a> 》 现金支付</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /> <a href="OrdersInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /> 元</td></tr>
        <tr><td>已付款：</td><td><asp:Label ID="Label5" runat="server" /> 元</td></tr>
        <tr><td>收款日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
        <tr><td>收款金额：</td><td><asp:TextBox ID="TextBox4" runat="server" /> 元
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox4" ErrorMessage="请填写收款金额" Display="Dynamic" />
            <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="TextBox4" Type="Currency" MinimumValue="0" MaximumValue="99999999" ErrorMessage="金额格式不正确" Display="Dynamic" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="CheckBox2" runat="server" Text="赠送点券" /> <asp:TextBox ID="TextBox1" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="\d*" ErrorMessage="点券为整数" Display="Dynamic" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="saveInfo" runat="server" Text="保存" OnClick="saveInfo_Click" /> <asp:Button ID="Button1" runat="server" Text="返回" CausesValidation="false" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
