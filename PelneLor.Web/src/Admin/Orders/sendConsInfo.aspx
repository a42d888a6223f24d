<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.sendConsInfo" %>
<%@ Import Namespace="PelneLor.Common" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>订单信息</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 订单信息</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>订单号：</td><td><%= model.OrderId %></td><td>会员：</td><td><%= UserName(Convert.ToInt32(model.UserId)) %> <%= UserReal(Convert.ToInt32(model.UserId)) %></td></tr>
        <tr><td>下单时间：</td><td><%= model.OrderDate %></td><td>送货时间：</td><td><%= model.ShopDate %></td></tr>
        <tr><td>订单状态：</td><td><%= checkOrderStatu(model.OrderStatus) %></td><td>付款状态：</td><td><%= checkPaymentStatu(model.PaymentStatus) %></td></tr>
        <tr><td>物流状态：</td><td><%= checkOgisticsStatu(model.OgisticsStatus) %></td><td>付款方式：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>需开发票：</td><td><%= checkInv(model.OrderId) %></td><td>已开发票：</td><td><%= checkInvoice(model.OrderId) %></td></tr>
        <tr><td>收货人：</td><td><%= model.ConsigneeRealName %> <%= model.ConsigneeName %></td><td>联系电话：</td><td><%= model.ConsigneeTel %> <%= model.ConsigneePhone %></td></tr>
        <tr><td>收货地址：</td><td><%= model.ConsigneeAddress %> <%= model.ConsigneeZip %></td><td>送货方式：</td><td><%= WebUtility.isNumeric(model.Courier) ? Courier(Convert.ToInt32(model.Courier)) : model.Courier %></td></tr>
        <tr><td>发票信息：</td><td colspan="3"><asp:TextBox ID="invoInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" ReadOnly="true" /></td></tr>
        <tr><td>备注：</td><td colspan="3"><asp:TextBox ID="remark" runat="server" TextMode="MultiLine" Rows="3" Columns="60" ReadOnly="true" /></td></tr>
    </table>
    <h4>商品</h4>
    <asp:Repeater ID="productInfo" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>商品编号</th><th>商品名称</th><th>市场价</th><th>单价</th><th>数量</th><th>小计</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("ProductID") %></td>
                    <td><%# Eval("ProductName") %></td>
                    <td><%# Eval("MarketPrice") %></td>
                    <td><%# Eval("UnitPrice") %></td>
                    <td><%# Eval("Quantity") %></td>
                    <td><%# getTotalMoney(Eval("UnitPrice"), Eval("Quantity"), Eval("MarketPrice")) %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <p>商品合计：<%= TotalPrice %> 元（市场价 <%= Price %> 元）；订单金额：<%= model.TotalPrice %> 元；实付金额：<%= model.FactPrice %> 元；已收款：<%= inPrice %> 元</p>
    <p>
        <asp:Button ID="Button2" runat="server" Text="发货" OnClick="Button2_Click" />
        <a href="orderModfy.aspx?OrderID=<%= model.OrderId %>">修改订单</a>
        <a href="bankPay.aspx?OrderID=<%= model.OrderId %>">银行汇款</a>
        <a href="prepPay.aspx?OrderID=<%= model.OrderId %>">预付款支付</a>
        <a href="refundment.aspx?OrderID=<%= model.OrderId %>">退款</a>
        <a href="backConsignment.aspx?OrderID=<%= model.OrderId %>">退货</a>
        <a href="invoice.aspx?OrderID=<%= model.OrderId %>">开发票</a>
        <a href="orderTransfer.aspx?OrderID=<%= model.OrderId %>">过户</a>
        <a href="leaveInfo.aspx?OrderID=<%= model.OrderId %>">留言</a>
        <a href="moneyinfo.aspx?OrderID=<%= model.OrderId %>">收款记录</a>
        <a href="goodsInfo.aspx?OrderID=<%= model.OrderId %>">发货记录</a>
        <a href="invoInfo.aspx?OrderID=<%= model.OrderId %>">发票记录</a>
        <a href="tranInfo.aspx?OrderID=<%= model.OrderId %>">过户记录</a>
        <a href="operList.aspx?OrderID=<%= model.OrderId %>">操作记录</a>
        <a href="orderList.aspx">返回订单列表</a>
    </p>
    </form>
</body>
</html>
