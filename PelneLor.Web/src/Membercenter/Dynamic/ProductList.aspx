<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.ProductList" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../../Admin/Control/PageNavigator.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>我发布的商品</title>
    <script type="text/javascript">
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
        // posts Option=del with the ticked ids; the page answers "<count>%<message>"
        function delChecked() {
            var boxes = document.getElementsByName("cbID"), ids = "";
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ",";
            if (ids == "" || !confirm("确定删除选中的商品吗？")) return;
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "ProductList.aspx", false);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.send("Option=del&ID=" + encodeURIComponent(ids));
            alert(xhr.responseText.split("%")[1]);
            location.href = "ProductList.aspx";
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/ProductList.aspx">店铺商品</a> | <a href="Product.aspx">发布商品</a></div>
    <asp:Repeater ID="Productlists" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this)" /></th><th>编号</th><th>商品名称</th><th>分类</th><th>商城价</th><th>库存</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("Pro_ID") %>" /></td>
                    <td><%# Eval("Pro_ID") %></td>
                    <td><a href="Product.aspx?ID=<%# Eval("Pro_ID") %>"><%# Eval("Pro_Name") %></a></td>
                    <td><%# className(Convert.ToString(Eval("Pro_CID"))) %></td>
                    <td><%# Eval("Pro_ShopPrice") %></td>
                    <td><%# Eval("Pro_Stock") %></td>
                    <td><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="复制" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton1_Click" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <input type="button" value="删除选中" onclick="delChecked()" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
