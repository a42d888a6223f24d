<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Shop.ProductList" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../../Admin/Control/PageNavigator.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>店铺商品</title>
    <script type="text/javascript">
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
        // deletes the ticked products through BetchDel (AjaxPro)
        function betchDel() {
            var boxes = document.getElementsByName("cbID"), ids = "";
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ",";
            if (ids == "") { alert("请选择要删除的商品"); return false; }
            if (!confirm("确定删除选中的商品吗？")) return false;
            PelneLor.Web.Membercenter.Shop.ProductList.BetchDel(ids, function (res) { location.href = "ProductList.aspx"; });
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><a href="AddShop.aspx?ID=1">我的店铺</a> | <a href="../Dynamic/Product.aspx">发布商品</a> | <a href="../Dynamic/ProductList.aspx">已发布商品</a> |
        <a href="../Dynamic/PaypalProduct.aspx">发布拍卖商品</a></div>
    <asp:Repeater ID="Productlists" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this)" /></th><th>编号</th><th>商品名称</th><th>分类</th><th>商城价</th><th>库存</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("Pro_ID") %>" /></td>
                    <td><%# Eval("Pro_ID") %></td>
                    <td><a href="../Dynamic/Product.aspx?ID=<%# Eval("Pro_ID") %>"><%# Eval("Pro_Name") %></a></td>
                    <td><%# className(Convert.ToString(Eval("Pro_CID"))) %></td>
                    <td><%# Eval("Pro_ShopPrice") %></td>
                    <td><%# Eval("Pro_Stock") %></td>
                    <td><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="复制" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton1_Click" />
                        <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="放入回收站" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton2_Click" />
                        <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="删除" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton3_Click" OnClientClick="return confirm('确定删除这个商品吗？');" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" OnClientClick="return betchDel();" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
