<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.myOrderPay1" %>
<html>
<head id="Head1" runat="server"><title>预付款支付</title></head>
<body>
    <form id="form1" runat="server">
        <h3>用账户余额支付订单</h3>
        <table>
            <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
            <tr><td>收货人：</td><td><asp:HyperLink ID="myuser" runat="server" /></td></tr>
            <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
            <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
            <tr><td>已付金额：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
            <tr><td>支付日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
            <tr><td>本次支付：</td><td><asp:TextBox ID="TextBox4" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox4" ErrorMessage="请输入支付金额" Display="Dynamic" />
                <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="TextBox4" Type="Currency" MinimumValue="0.01" MaximumValue="99999999" ErrorMessage="支付金额应为大于0的数" Display="Dynamic" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
            <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="saveInfo" runat="server" Text="支付" OnClick="saveInfo_Click" />
                <asp:Button ID="Button1" runat="server" Text="返回订单" CausesValidation="false" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
