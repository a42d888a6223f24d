<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.InvoInfo" %>
<html>
<head><title>发票记录</title></head>
<body>
    <form id="form1" runat="server">
        <h3>订单 <%: orderId %> 的发票记录</h3>
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><th>开票日期</th><th>发票类型</th><th>发票号</th><th>抬头</th><th>内容</th><th>金额</th><th>开票人</th></tr>
            <asp:Repeater ID="Repeater2" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("InvoiceDate") %></td><td><%# Eval("InvoiceType") %></td><td><%# Eval("InvoiceNumber") %></td><td><%# Eval("InvoiceRise") %></td><td><%# Eval("InvoiceContent") %></td><td><%# Eval("InvoiceMoney") %></td><td><%# Eval("InvoiceName") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p><a href="javascript:history.go(-1)">返回订单</a></p>
    </form>
</body>
</html>
