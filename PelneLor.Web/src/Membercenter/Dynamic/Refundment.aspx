<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.Refundment" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>退款</title>
    <script type="text/javascript">
        // 退款方式：退到预付款时不收手续费
        function changeTxt(radio) {
            var fee = document.getElementById("TextBox6");
            var input = radio.tagName == "INPUT" ? radio : radio.getElementsByTagName("input")[0];
            if (input && input.value == "0") fee.value = "0";
        }
    </script></head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/OrderList.aspx">店铺订单</a> 》 退款</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /> <a href="OrdersInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /> 元</td></tr>
        <tr><td>已付款：</td><td><asp:Label ID="Label5" runat="server" /> 元</td></tr>
        <tr><td>退款日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
        <tr><td>手续费：</td><td><asp:TextBox ID="TextBox6" runat="server" /> 元
            <asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="TextBox6" Type="Currency" MinimumValue="0" MaximumValue="99999999" ErrorMessage="手续费格式不正确" Display="Dynamic" /></td></tr>
        <tr><td>退款金额：</td><td><asp:TextBox ID="TextBox4" runat="server" /> 元
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox4" ErrorMessage="请填写退款金额" Display="Dynamic" />
            <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="TextBox4" Type="Currency" MinimumValue="0" MaximumValue="99999999" ErrorMessage="金额格式不正确" Display="Dynamic" /></td></tr>
        <tr><td>退款方式：</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Selected="True">退到预付款</asp:ListItem>
                <asp:ListItem Value="1">银行汇款</asp:ListItem>
                <asp:ListItem Value="2">现金</asp:ListItem>
            </asp:RadioButtonList></td></tr>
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
