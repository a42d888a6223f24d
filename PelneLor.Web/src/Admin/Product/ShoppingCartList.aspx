<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ShoppingCartList" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>购物车</title>
    <script type="text/javascript">
        function setpage(n) {
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, "").replace(/^&/, "");
            location.search = (q ? q.replace(/^\??/, "?") + "&" : "?") + "Event=page&pageIndex=" + n;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 购物车</div>
    <div id="opzone">
        查看：<a href="ShoppingCartList.aspx">全部</a> |
        <a href="ShoppingCartList.aspx?Ty=1">今天</a> |
        <a href="ShoppingCartList.aspx?Ty=3">本周</a> |
        <a href="ShoppingCartList.aspx?Ty=2">本月</a> |
        <a href="ShoppingCartList.aspx?Ty=4">会员的购物车</a> |
        <a href="../Accessories/Collection.aspx">会员收藏</a><br />
        清除：<a href="ShoppingCartList.aspx?Del=3" onclick="return confirm('确定清除今天的购物车吗？')">今天</a> |
        <a href="ShoppingCartList.aspx?Del=2" onclick="return confirm('确定清除本周的购物车吗？')">本周</a> |
        <a href="ShoppingCartList.aspx?Del=1" onclick="return confirm('确定清除本月的购物车吗？')">本月</a> |
        <a href="ShoppingCartList.aspx?Del=4" onclick="return confirm('确定清除全部购物车吗？')">全部</a>
    </div>
    <asp:GridView ID="dgTBShoppCart" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="dgTBShoppCart_RowDataBound" CssClass="tableframe">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:BoundField DataField="Username" HeaderText="用户" HtmlEncode="false" />
            <asp:BoundField DataField="LastActivityDate" HeaderText="最后活动时间" />
            <asp:BoundField DataField="UniqueID" HeaderText="商品数" />
            <asp:BoundField DataField="UniqueID" HeaderText="总价" />
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
