<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.myOrderPay2" %>
<html>
<head id="Head1" runat="server"><title>线下付款</title></head>
<body>
    <form id="form1" runat="server">
        <h3>线下付款</h3>
        <table>
            <tr><td>订单号：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
            <tr><td>订单金额：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
        </table>
        <p>请把订单金额汇入下列帐号之一：</p>
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><th>开户行</th><th>户名</th><th>帐号</th></tr>
            <asp:Repeater ID="bankList" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("BC_Bankac") %></td><td><%# Eval("BC_Name") %></td><td><%# Eval("BC_Number") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p><a href="myMHadPay.aspx?OrderID=<%: orderId %>">我已汇款</a> | <a href="myOrderInfo.aspx?OrderID=<%: orderId %>">返回订单</a></p>
    </form>
</body>
</html>
