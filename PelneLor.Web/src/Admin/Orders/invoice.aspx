<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.invoice" Title="开发票" %>
<%@ Register TagPrefix="cc1" Namespace="CustomControls" Assembly="CustomControls" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 <asp:Label ID="Label2" runat="server" Text="开发票" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>联系人：</td><td><asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /> <a href="orderInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /> 元</td></tr>
        <tr><td>已付款：</td><td><asp:Label ID="Label5" runat="server" /> 元</td></tr>
        <tr><td>开票日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
        <tr><td>发票类型：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>发票号码：</td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
        <tr><td>发票抬头：</td><td><asp:TextBox ID="TextBox7" runat="server" /></td></tr>
        <tr><td>发票内容：</td><td><asp:TextBox ID="TextBox8" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td>发票金额：</td><td><asp:TextBox ID="TextBox9" runat="server" /> 元
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox9" ValidationExpression="\d+(\.\d{1,2})?" ErrorMessage="金额格式不正确" Display="Dynamic" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox9" ErrorMessage="请填写发票金额" Display="Dynamic" /></td></tr>
        <tr><td>开票人：</td><td><asp:TextBox ID="TextBox10" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox10" ErrorMessage="请填写开票人" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>通知方式：</td><td><asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1">站内通知</asp:ListItem>
                <asp:ListItem Value="2">短信通知</asp:ListItem>
                <asp:ListItem Value="3">电子邮件通知</asp:ListItem>
            </asp:CheckBoxList></td></tr>
        <tr><td></td><td><asp:Button ID="saveInfo" runat="server" Text="保存" OnClick="saveInfo_Click" /></td></tr>
    </table>
</asp:Content>
