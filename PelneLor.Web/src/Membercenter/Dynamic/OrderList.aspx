<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.OrderList" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../../Admin/Control/PageNavigator.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>我的店铺的订单</title>
    <script type="text/javascript">
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
        // posts Option=del with the ticked orders; the page answers "<count>%<message>"
        function delChecked() {
            var boxes = document.getElementsByName("cbID"), ids = "";
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ",";
            if (ids == "" || !confirm("确定删除选中的订单吗？")) return;
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "OrderList.aspx", false);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.send("Option=del&ID=" + encodeURIComponent(ids));
            alert(xhr.responseText.split("%")[1]);
            location.href = "OrderList.aspx";
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/OrderList.aspx">店铺订单</a></div>
    <asp:Repeater ID="MembersOrderList" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this)" /></th><th>订单号</th><th>会员</th><th>金额</th><th>已付</th><th>订单状态</th><th>付款状态</th><th>物流状态</th><th>开发票</th><th>已开发票</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("OrderId") %>" /></td>
                    <td><a href="OrdersInfo.aspx?OrderID=<%# Eval("OrderId") %>"><%# Eval("OrderId") %></a></td>
                    <td><%# UserName(Eval("UserId")) %> <%# UserReal(Eval("UserId")) %></td>
                    <td><%# Eval("FactPrice") %></td>
                    <td><%# Payment(Convert.ToString(Eval("OrderId"))) %></td>
                    <td><%# checkOrderStatu(Eval("OrderStatus")) %></td>
                    <td><%# checkPaymentStatu(Eval("PaymentStatus")) %></td>
                    <td><%# checkOgisticsStatu(Eval("OgisticsStatus")) %></td>
                    <td><%# checkInv(Convert.ToString(Eval("OrderId"))) %></td>
                    <td><%# checkInvoice(Convert.ToString(Eval("OrderId"))) %></td>
                    <td><a href="BankPay.aspx?OrderID=<%# Eval("OrderId") %>">汇款</a> <a href="CashPay.aspx?OrderID=<%# Eval("OrderId") %>">现金</a>
                        <a href="PrepPay.aspx?OrderID=<%# Eval("OrderId") %>">预付款</a> <a href="Refundment.aspx?OrderID=<%# Eval("OrderId") %>">退款</a>
                        <a href="BackConsignment.aspx?OrderID=<%# Eval("OrderId") %>">退货</a> <a href="Invoice.aspx?OrderID=<%# Eval("OrderId") %>">发票</a>
                        <a href="OrderTransfer.aspx?OrderID=<%# Eval("OrderId") %>">过户</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <input type="button" value="删除选中" onclick="delChecked()" />
    <asp:Button ID="AddBtn" runat="server" Text="添加订单" OnClick="AddBtn_Click" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
