<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.BankPay" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>确认银行汇款</title></head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/OrderList.aspx">店铺订单</a> 》 确认银行汇款</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /> <a href="OrdersInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /> 元</td></tr>
        <tr><td>已付款：</td><td><asp:Label ID="Label5" runat="server" /> 元</td></tr>
        <tr><td>汇款日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
        <tr><td>汇款金额：</td><td><asp:TextBox ID="TextBox4" runat="server" /> 元
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox4" ErrorMessage="请填写汇款金额" Display="Dynamic" />
            <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="TextBox4" Type="Currency" MinimumValue="0" MaximumValue="99999999" ErrorMessage="金额格式不正确" Display="Dynamic" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="CheckBox1" runat="server" Text="多付的款项存入会员的预付款" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="CheckBox2" runat="server" Text="赠送点券" /> <asp:TextBox ID="TextBox1" runat="server" />
            <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="TextBox1" Type="Currency" MinimumValue="0" MaximumValue="99999999" ErrorMessage="点券格式不正确" Display="Dynamic" /></td></tr>
        <tr><td>汇入银行：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>通知方式：</td><td><asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1">站内通知</asp:ListItem>
                <asp:ListItem Value="2">短信通知</asp:ListItem>
                <asp:ListItem Value="3">电子邮件通知</asp:ListItem>
            </asp:CheckBoxList></td></tr>
        <tr><td></td><td><asp:Button ID="saveInfo" runat="server" Text="保存" OnClick="saveInfo_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
