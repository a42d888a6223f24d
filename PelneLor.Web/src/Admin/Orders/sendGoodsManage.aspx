<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.sendGoodsManage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>发货管理</title>
    <script type="text/javascript">
        // 翻页：PageSet.navStr 写出 Event 与 pageIndex 两个隐藏域
        function setpage(i) {
            document.getElementById('pageIndex').value = i;
            document.getElementById('Event').value = 'page';
            document.forms[0].submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 发货管理</div>
    <p>
        <asp:Button ID="Button1" runat="server" Text="全部订单" OnClick="Button1_Click" />
        <asp:Button ID="Button4" runat="server" Text="未发货" OnClick="Button4_Click" />
        <asp:Button ID="Button3" runat="server" Text="部分发货" OnClick="Button3_Click" />
        <asp:Button ID="Button2" runat="server" Text="已发货" OnClick="Button2_Click" />
        <asp:Button ID="Button5" runat="server" Text="已收货" OnClick="Button5_Click" />
    </p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false"
        OnRowDataBound="dgTBOrderInfo_RowDataBound" EmptyDataText="没有订单">
        <Columns>
            <asp:HyperLinkField HeaderText="订单号" DataTextField="OrderId" DataNavigateUrlFields="OrderId" DataNavigateUrlFormatString="sendConsInfo.aspx?OrderID={0}" />
            <asp:TemplateField HeaderText="姓名" />
            <asp:TemplateField HeaderText="会员" />
            <asp:BoundField DataField="ConsigneeRealName" HeaderText="收货人" />
            <asp:BoundField DataField="OrderDate" HeaderText="下单时间" />
            <asp:BoundField DataField="FactPrice" HeaderText="金额" />
            <asp:TemplateField HeaderText="付款状态"><ItemTemplate><%# checkPaymentStatu(Eval("PaymentStatus")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="物流状态"><ItemTemplate><%# checkOgisticsStatu(Eval("OgisticsStatus")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="sendConsignment.aspx?OrderID=<%# Eval("OrderId") %>">发货</a>
                    <a href="backConsignment.aspx?OrderID=<%# Eval("OrderId") %>">退货</a>
                    <a href="goodsInfo.aspx?OrderID=<%# Eval("OrderId") %>">发货记录</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    <p><a href="../Shop/BankGoodsManage.aspx">发货/退货单据</a></p>
    </form>
</body>
</html>
