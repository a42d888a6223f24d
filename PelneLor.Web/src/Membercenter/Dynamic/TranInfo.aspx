<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.TranInfo" %>
<html>
<head><title>转款记录</title></head>
<body>
    <form id="form1" runat="server">
        <h3>订单 <%: orderId %> 的转款记录</h3>
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><th>转出人</th><th>转给</th><th>手续费</th><th>手续费支付人</th><th>备注</th><th>时间</th></tr>
            <asp:Repeater ID="Repeater4" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("UserName") %></td><td><%# Eval("TransferName") %></td><td><%# Eval("Poundage") %></td><td><%# Eval("PoundagePaymentPerson") %></td><td><%# Eval("Remark") %></td><td><%# Eval("NoteDate") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p><a href="javascript:history.go(-1)">返回订单</a></p>
    </form>
</body>
</html>
