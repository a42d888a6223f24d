<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ProReStore" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>商品回收站</title>
    <script src="../style/Select.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 回收站</div>
    <div id="opzone"><a href="Product_List.aspx">商品列表</a></div>
    <asp:GridView ID="gvProduct" runat="server" AutoGenerateColumns="false" EmptyDataText="回收站中没有商品">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="cbID" value="<%# Eval("Pro_ID") %>" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Pro_ID" HeaderText="编号" />
            <asp:BoundField DataField="Pro_Name" HeaderText="商品名称" />
            <asp:TemplateField HeaderText="分类"><ItemTemplate><%# className(Convert.ToString(Eval("Pro_CID"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Pro_ShopPrice" HeaderText="商城价" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="还原" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton2_Click" />
                    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="彻底删除" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton3_Click" OnClientClick="return confirm('确定彻底删除该商品吗？')" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <input type="button" value="彻底删除选中" onclick="postOption('ProReStore.aspx', 'AbuthDel', checkedValues('cbID'), '确定彻底删除选中的商品吗？')" />
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
