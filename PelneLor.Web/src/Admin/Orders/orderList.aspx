<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.orderList" Title="订单列表" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 删除选中的订单：页面自身接收 Option=del&ID=编号,编号，返回 "条数%提示"
        function delOrders() {
            var ids = [];
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('请选择要删除的订单！'); return; }
            if (!confirm('确定要删除选中的订单吗?')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + encodeURIComponent(ids.join(',')));
            var text = xhr.responseText;
            alert(text.indexOf('%') >= 0 ? text.substring(text.indexOf('%') + 1) : text);
            location.href = location.href;
        }
        function selectAll(box) {
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 订单列表</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <p>
        <asp:Button ID="AddBtn" runat="server" Text="添加订单" OnClick="AddBtn_Click" />
        <input type="button" value="删除选中订单" onclick="delOrders()" />
    </p>
    <asp:Repeater ID="OrderList" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr>
                    <th><input type="checkbox" onclick="selectAll(this)" /></th>
                    <th>订单号</th><th>会员</th><th>收货人</th><th>下单时间</th><th>订单金额</th><th>已付金额</th>
                    <th>订单状态</th><th>付款状态</th><th>物流状态</th><th>需开发票</th><th>已开发票</th><th>操作</th>
                </tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value="<%# Eval("OrderId") %>" /></td>
                    <td><a href="orderInfo.aspx?OrderID=<%# Eval("OrderId") %>"><%# Eval("OrderId") %></a></td>
                    <td><%# UserName(Eval("UserId")) %> <%# UserReal(Eval("UserId")) %></td>
                    <td><%# Eval("ConsigneeRealName") %></td>
                    <td><%# Eval("OrderDate") %></td>
                    <td><%# Eval("TotalPrice") %></td>
                    <td><%# Payment(Eval("OrderId").ToString()) %></td>
                    <td><%# checkOrderStatu(Eval("OrderStatus")) %></td>
                    <td><%# checkPaymentStatu(Eval("PaymentStatus")) %></td>
                    <td><%# checkOgisticsStatu(Eval("OgisticsStatus")) %></td>
                    <td><%# checkInv(Eval("OrderId").ToString()) %></td>
                    <td><%# checkInvoice(Eval("OrderId").ToString()) %></td>
                    <td>
                        <a href="orderModfy.aspx?OrderID=<%# Eval("OrderId") %>">修改</a>
                        <a href="bankPay.aspx?OrderID=<%# Eval("OrderId") %>">银行汇款</a>
                        <a href="prepPay.aspx?OrderID=<%# Eval("OrderId") %>">预付款支付</a>
                        <a href="refundment.aspx?OrderID=<%# Eval("OrderId") %>">退款</a>
                        <a href="sendConsignment.aspx?OrderID=<%# Eval("OrderId") %>">发货</a>
                        <a href="backConsignment.aspx?OrderID=<%# Eval("OrderId") %>">退货</a>
                        <a href="invoice.aspx?OrderID=<%# Eval("OrderId") %>">开发票</a>
                        <a href="orderTransfer.aspx?OrderID=<%# Eval("OrderId") %>">过户</a>
                        <a href="leaveInfo.aspx?OrderID=<%# Eval("OrderId") %>">留言</a>
                        <a href="operList.aspx?OrderID=<%# Eval("OrderId") %>">操作记录</a>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
