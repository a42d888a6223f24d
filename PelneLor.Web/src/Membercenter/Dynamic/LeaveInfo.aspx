<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.LeaveInfo" %>
<html>
<head>
    <title>订单留言</title>
    <script type="text/javascript">
        function DeliverDel(id) {
            if (confirm("确定删除这条留言吗？")) PelneLor.Web.Admin.Orders.leaveInfo.ItemDel(id, function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>订单 <%: orderId %> 的留言（<%: dataNum %> 条）</h3>
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><th>时间</th><th>内容</th><th>来源</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater2" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("CreateDate") %></td><td><%# Eval("Content") %></td><td><%# LeaveStatu(Eval("State")) %></td><td><%# ControlSet(Eval("OrderID"), Eval("ID"), Eval("State")) %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p><a href="myOrderLeave.aspx?OrderID=<%: orderId %>">我要留言</a> | <a href="myOrderInfo.aspx?OrderID=<%: orderId %>">返回订单</a></p>
    </form>
</body>
</html>
