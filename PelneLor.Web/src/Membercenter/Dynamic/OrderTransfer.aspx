<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.OrderTransfer" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>订单过户</title></head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/OrderList.aspx">店铺订单</a> 》 订单过户</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>订单号：</td><td><asp:Label ID="Label1" runat="server" /> <a href="OrdersInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>会员：</td><td><asp:Label ID="Label2" runat="server" /> <asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>过户给（用户名）：</td><td><asp:TextBox ID="TextBox1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写用户名" Display="Dynamic" /></td></tr>
        <tr><td>手续费：</td><td><asp:TextBox ID="TextBox2" runat="server" /> 元
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox2" ValidationExpression="\d+(\.\d+)?" ErrorMessage="手续费格式不正确" Display="Dynamic" /></td></tr>
        <tr><td>手续费支付者：</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Selected="True">原订单会员</asp:ListItem>
                <asp:ListItem Value="1">过户后的会员</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="okBtn" runat="server" Text="过户" OnClick="okBtn_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
