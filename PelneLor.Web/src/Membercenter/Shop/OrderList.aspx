<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Shop.OrderList" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>店铺订单</title>
    <script type="text/javascript">
        // PageSet.navStr: go to page i
        function setpage(i) {
            document.getElementById("Event").value = "page";
            document.getElementById("pageIndex").value = i;
            document.forms[0].submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><a href="AddShop.aspx?ID=1">我的店铺</a> | <a href="../Dynamic/OrderList.aspx">我的店铺的订单</a></div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyNames="OrderId" OnRowDataBound="dgTBOrderInfo_RowDataBound" EmptyDataText="暂无订单">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="会员" />
            <asp:BoundField HeaderText="用户名" />
            <asp:BoundField HeaderText="真实姓名" />
            <asp:TemplateField HeaderText="订单号"><ItemTemplate><a href="../Dynamic/OrdersInfo.aspx?OrderID=<%# Eval("OrderId") %>"><%# Eval("OrderId") %></a></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="开发票" />
            <asp:BoundField HeaderText="已开发票" />
            <asp:BoundField DataField="FactPrice" HeaderText="金额" />
            <asp:TemplateField HeaderText="订单状态"><ItemTemplate><%# checkOrderStatu(Eval("OrderStatus")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="付款状态"><ItemTemplate><%# checkPaymentStatu(Eval("PaymentStatus")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="物流状态"><ItemTemplate><%# checkOgisticsStatu(Eval("OgisticsStatus")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作"><ItemTemplate>
                <a href="../Dynamic/BankPay.aspx?OrderID=<%# Eval("OrderId") %>">汇款</a>
                <a href="../Dynamic/CashPay.aspx?OrderID=<%# Eval("OrderId") %>">现金</a>
                <a href="../Dynamic/PrepPay.aspx?OrderID=<%# Eval("OrderId") %>">预付款</a>
                <a href="../Dynamic/Refundment.aspx?OrderID=<%# Eval("OrderId") %>">退款</a>
                <a href="../Dynamic/BackConsignment.aspx?OrderID=<%# Eval("OrderId") %>">退货</a>
                <a href="../Dynamic/Invoice.aspx?OrderID=<%# Eval("OrderId") %>">发票</a>
                <a href="../Dynamic/OrderTransfer.aspx?OrderID=<%# Eval("OrderId") %>">过户</a></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps.navStr %>
    <asp:Button ID="DelBtn" runat="server" Text="删除选中" OnClick="DelBtn_Click" />
    <asp:Button ID="AddBtn" runat="server" Text="添加订单" OnClick="AddBtn_Click" />
    </form>
</body>
</html>
