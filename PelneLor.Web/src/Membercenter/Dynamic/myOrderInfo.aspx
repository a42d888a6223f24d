<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.myOrderInfo" %>
<html>
<head id="Head1" runat="server"><title>订单详情</title></head>
<body>
    <form id="form1" runat="server">
        <h3>订单 <%: model.OrderId %></h3>
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><td>下单时间：</td><td><%: model.OrderDate %></td><td>会员：</td><td><%: model.ConsigneeName %> <%: UserReal(model.UserId) %></td></tr>
            <tr><td>订单状态：</td><td><%: checkOrderStatu(model.OrderStatus) %></td><td>付款状态：</td><td><%: checkPaymentStatu(model.PaymentStatus) %></td></tr>
            <tr><td>物流状态：</td><td><%: checkOgisticsStatu(model.OgisticsStatus) %></td><td>支付方式：</td><td><%: checkPayType(model.PaymentType) %></td></tr>
            <tr><td>发货方式：</td><td><%: checkFerryMethod(model.Courier) %></td><td>需要发票：</td><td><%: checkInv(model.Invoice) %> <%: checkInvoice(model.OrderId, model.Invoice) %></td></tr>
            <tr><td>订单总额：</td><td><%: Price %></td><td>实际支付：</td><td><%: TotalPrice %></td></tr>
            <tr><td>运费：</td><td><%: model.Carriage %></td><td>已付金额：</td><td><%: inPrice %></td></tr>
            <tr><td>收货人：</td><td><%: model.ConsigneeRealName %></td><td>地区：</td><td><%: model.ConsigneeProvince %></td></tr>
            <tr><td>地址：</td><td><%: model.ConsigneeAddress %></td><td>邮编：</td><td><%: model.ConsigneeZip %></td></tr>
            <tr><td>电话：</td><td><%: model.ConsigneeTel %></td><td>手机：</td><td><%: model.ConsigneePhone %></td></tr>
            <tr><td>电子邮件：</td><td><%: model.ConsigneeEmail %></td><td>备注：</td><td><%: model.Remark %></td></tr>
        </table>
        <h4>商品</h4>
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><th>商品</th><th>市场价</th><th>单价</th><th>数量</th><th>小计</th></tr>
            <asp:Repeater ID="productInfo" runat="server">
                <ItemTemplate>
                    <tr><td><a href="../../ProductContent_<%# Eval("ProductID") %>.html"><%# Eval("ProductName") %></a></td><td><%# Eval("MarketPrice") %></td><td><%# Eval("UnitPrice") %></td><td><%# Eval("Quantity") %></td><td><%# getTotalMoney(Eval("UnitPrice"), Eval("Quantity"), Eval("MarketPrice")) %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p>
            <a href="MoneyInfo.aspx?OrderID=<%: model.OrderId %>">付款记录</a> |
            <a href="orderGoodsInfo.aspx?OrderID=<%: model.OrderId %>">发货记录</a> |
            <a href="showInvoInfo.aspx?OrderID=<%: model.OrderId %>">发票记录</a> |
            <a href="TranInfo.aspx?OrderID=<%: model.OrderId %>">转款记录</a> |
            <a href="LeaveInfo.aspx?OrderID=<%: model.OrderId %>">订单留言</a>
            <% if (model.PaymentType == 2) { %> | <a href="myOrderPay3.aspx?OrdersID=<%: model.OrderId %>&amp;payMethod=<%: model.Payment %>" target="_blank">在线支付</a><% } %>
        </p>
        <p>
            <asp:Button ID="Button1" runat="server" Text="预付款支付" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="线下付款" OnClick="Button2_Click" />
            <asp:Button ID="Button4" runat="server" Text="我已汇款" OnClick="Button4_Click" />
            <asp:Button ID="Button3" runat="server" Text="订单留言" OnClick="Button3_Click" />
            <asp:Button ID="Button5" runat="server" Text="删除订单" Enabled="false" OnClick="Button5_Click" />
            <a href="myOrderList.aspx">返回我的订单</a>
        </p>
    </form>
</body>
</html>
