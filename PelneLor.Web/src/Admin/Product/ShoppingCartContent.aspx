<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ShoppingCartContent" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>购物车详情</title>
    <script type="text/javascript">
        function setpage(n) {
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, "").replace(/^&/, "");
            location.search = (q ? q.replace(/^\??/, "?") + "&" : "?") + "Event=page&pageIndex=" + n;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 <a href="ShoppingCartList.aspx">购物车</a> 》 详情</div>
    <table class="tableframe">
        <tr><td>用户：</td><td><asp:Label ID="lbUserName" runat="server" /></td><td>最后活动时间：</td><td><asp:Label ID="lbShoppcart" runat="server" /></td></tr>
        <tr><td>联系人：</td><td><asp:Label ID="lbconName" runat="server" /></td><td>电话：</td><td><asp:Label ID="lbTel" runat="server" /></td></tr>
        <tr><td>地址：</td><td><asp:Label ID="lbAddress" runat="server" /></td><td>邮编：</td><td><asp:Label ID="lbzip" runat="server" /></td></tr>
        <tr><td>电子邮件：</td><td><asp:Label ID="lbEmail" runat="server" /></td><td>手机：</td><td><asp:Label ID="lbhpone" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="dgTBProductInfo" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="dgTBProductInfo_RowDataBound" CssClass="tableframe">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:BoundField DataField="ProductName" HeaderText="商品" />
            <asp:BoundField DataField="ProductId" HeaderText="商品编号" />
            <asp:BoundField DataField="Price" HeaderText="单价" />
            <asp:BoundField DataField="Quantity" HeaderText="数量" />
            <asp:BoundField DataField="Price" HeaderText="小计" />
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
