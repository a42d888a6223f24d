<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.sendConsignment" %>
<%@ Register TagPrefix="cc1" Namespace="CustomControls" Assembly="CustomControls" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>发货</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 <asp:Label ID="Label2" runat="server" Text="录入发货信息" /></div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>收货人：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
        <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /> <a href="orderInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /> 元</td></tr>
        <tr><td>已付款：</td><td><asp:Label ID="Label5" runat="server" /> 元</td></tr>
        <tr><td>送货方式：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
        <tr><td>发货日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
        <tr><td>快递公司：</td><td><asp:DropDownList ID="DropDownList2" runat="server" /></td></tr>
        <tr><td>快递单号：</td><td><asp:TextBox ID="TextBox6" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox6" ErrorMessage="请填写快递单号" /></td></tr>
        <tr><td>经手人：</td><td><asp:TextBox ID="TextBox7" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox7" ErrorMessage="请填写经手人" /></td></tr>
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
