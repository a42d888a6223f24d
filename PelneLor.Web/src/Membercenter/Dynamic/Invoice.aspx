<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.Invoice" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>开发票</title></head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/OrderList.aspx">店铺订单</a> 》 开发票</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /> <a href="OrdersInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /> 元</td></tr>
        <tr><td>已付款：</td><td><asp:Label ID="Label5" runat="server" /> 元</td></tr>
        <tr><td>开票日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
        <tr><td>发票类型：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>发票号码：</td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
        <tr><td>发票抬头：</td><td><asp:TextBox ID="TextBox7" runat="server" /></td></tr>
        <tr><td>发票内容：</td><td><asp:TextBox ID="TextBox8" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>发票金额：</td><td><asp:TextBox ID="TextBox9" runat="server" /> 元
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox9" ValidationExpression="\d+(\.\d+)?" ErrorMessage="金额格式不正确" Display="Dynamic" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox9" ErrorMessage="请填写发票金额" Display="Dynamic" /></td></tr>
        <tr><td>开票人：</td><td><asp:TextBox ID="TextBox10" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox10" ErrorMessage="请填写开票人" Display="Dynamic" /></td></tr>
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
