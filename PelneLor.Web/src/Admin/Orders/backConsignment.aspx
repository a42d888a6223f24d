<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.backConsignment" Title="退货" %>
<%@ Register TagPrefix="cc1" Namespace="CustomControls" Assembly="CustomControls" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 录入退货信息</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>收货人：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
        <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /> <a href="orderInfo.aspx?OrderID=<%= orderId %>">订单信息</a></td></tr>
        <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /> 元</td></tr>
        <tr><td>已付款：</td><td><asp:Label ID="Label5" runat="server" /> 元</td></tr>
        <tr><td>送货方式：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
        <tr><td>退货日期：</td><td><cc1:DatePicker ID="getMoneyDate" runat="server" /></td></tr>
        <tr><td>退货单号：</td><td><asp:TextBox ID="TextBox8" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox8" ErrorMessage="请填写退货单号" /></td></tr>
        <tr><td>经手人：</td><td><asp:TextBox ID="TextBox7" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox7" ErrorMessage="请填写经手人" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="saveInfo" runat="server" Text="保存" OnClick="saveInfo_Click" /></td></tr>
    </table>
</asp:Content>
