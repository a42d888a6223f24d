<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.SaleManage" Title="交易概况" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(i) {
            document.getElementById('pageIndex').value = i;
            document.getElementById('Event').value = 'page';
            document.forms[0].submit();
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 交易概况</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <p>
        <asp:Button ID="Button1" runat="server" Text="今日交易" OnClick="Button1_Click" />
        <asp:Button ID="Button4" runat="server" Text="本周交易" OnClick="Button4_Click" />
        <asp:Button ID="Button5" runat="server" Text="本月交易" OnClick="Button5_Click" />
        <asp:Button ID="Button3" runat="server" Text="未发货" OnClick="Button3_Click" />
        <asp:Button ID="Button2" runat="server" Text="已确认收货" OnClick="Button2_Click" />
    </p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="没有交易">
        <Columns>
            <asp:HyperLinkField HeaderText="订单号" DataTextField="OrderId" DataNavigateUrlFields="OrderId" DataNavigateUrlFormatString="../Orders/orderInfo.aspx?OrderID={0}" />
            <asp:TemplateField HeaderText="会员"><ItemTemplate><%# UserReal(Eval("UserId")) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="ProductName" HeaderText="商品" />
            <asp:BoundField DataField="UnitPrice" HeaderText="单价" />
            <asp:BoundField DataField="Quantity" HeaderText="数量" />
            <asp:BoundField DataField="OrderDate" HeaderText="下单时间" />
            <asp:TemplateField HeaderText="订单状态"><ItemTemplate><%# showStatu(Eval("OrderStatus")) %></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
</asp:Content>
