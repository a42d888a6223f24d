<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.CategoryPro" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>分类商品</title>
    <script src="../style/Select.js" type="text/javascript"></script>
    <script type="text/javascript">
        function betchDel() {
            var ids = checkedValues("cbID");
            if (ids == "" || !confirm("确定彻底删除选中的商品吗？")) return;
            PelneLor.Web.Admin.Product.CategoryPro.BetchDel(ids + ",", function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 分类商品</div>
    <div id="opzone"><a href="Product_List.aspx">商品列表</a> <a href="Product.aspx">添加商品</a></div>
    <asp:GridView ID="gvProduct" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="暂无商品">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="cbID" value="<%# Eval("Pro_ID") %>" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Pro_ID" HeaderText="编号" />
            <asp:TemplateField HeaderText="商品名称"><ItemTemplate><a href="Product.aspx?ID=<%# Eval("Pro_ID") %>"><%# Eval("Pro_Name") %></a></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="分类"><ItemTemplate><%# className(Convert.ToString(Eval("Pro_CID"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Pro_ShopPrice" HeaderText="商城价" />
            <asp:BoundField DataField="Pro_Stock" HeaderText="库存" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="复制" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton1_Click" />
                    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="放入回收站" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton2_Click" />
                    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="删除" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton3_Click" OnClientClick="return confirm('确定彻底删除该商品吗？')" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <input type="button" value="删除选中" onclick="betchDel()" />
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
