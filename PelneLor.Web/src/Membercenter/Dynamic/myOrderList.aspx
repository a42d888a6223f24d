<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.myOrderList" %>
<html>
<head id="Head1" runat="server">
    <title>我的订单</title>
    <script type="text/javascript">
        function setpage(n) { location.href = "myOrderList.aspx?Event=page&pageIndex=" + n; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>我的订单</h3>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="您还没有订单。">
            <Columns>
                <asp:TemplateField HeaderText="订单号"><ItemTemplate><a href="myOrderInfo.aspx?OrderID=<%# Eval("OrderId") %>"><%# Eval("OrderId") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="下单时间" DataField="OrderDate" />
                <asp:TemplateField HeaderText="会员"><ItemTemplate><%# UserName(Eval("UserId")) %> <%# UserReal(Eval("UserId")) %></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="订单金额" DataField="TotalPrice" />
                <asp:TemplateField HeaderText="订单状态"><ItemTemplate><%# checkOrderStatu(Eval("OrderStatus")) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="付款状态"><ItemTemplate><%# checkPaymentStatu(Eval("PaymentStatus")) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="物流状态"><ItemTemplate><%# checkOgisticsStatu(Eval("OgisticsStatus")) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="需要发票"><ItemTemplate><%# checkInv(Eval("Invoice")) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="发票信息"><ItemTemplate><%# checkInvoice(Eval("OrderId")) %></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <%= ps.navStr %>
    </form>
</body>
</html>
