<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Product_List" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>商品列表</title>
    <script src="../style/Select.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 商品列表</div>
    <div id="opzone"><a href="Product.aspx">添加商品</a> <a href="probat.aspx">批量编辑</a> <a href="ProductImport.aspx">批量导入</a> <a href="ProReStore.aspx">回收站</a></div>
    <div>
        状态：<asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem>热卖</asp:ListItem><asp:ListItem>推荐</asp:ListItem><asp:ListItem>特价</asp:ListItem><asp:ListItem>促销</asp:ListItem><asp:ListItem>新品</asp:ListItem><asp:ListItem>首页</asp:ListItem></asp:DropDownList>
        指定：<asp:CheckBoxList ID="CheckBoxList2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
            <asp:ListItem>商城</asp:ListItem><asp:ListItem>店铺</asp:ListItem></asp:CheckBoxList>
        销量：<asp:DropDownList ID="DropDownList3" runat="server">
            <asp:ListItem Value="-1">不限</asp:ListItem><asp:ListItem Value="SaleNum1">有销量</asp:ListItem><asp:ListItem Value="SaleNum0">无销量</asp:ListItem><asp:ListItem Value="SaleNum2">缺货</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList4" runat="server">
            <asp:ListItem Value="Name">商品名称</asp:ListItem><asp:ListItem Value="NO">货号</asp:ListItem><asp:ListItem Value="MOdel">型号</asp:ListItem><asp:ListItem Value="KeyWord">关键字</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="TextBox2" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="搜索" OnClick="Button2_Click" />
        <asp:Button ID="Button3" runat="server" Text="导出Excel" OnClick="Button3_Click" />
        <asp:HiddenField ID="HiddenField1" runat="server" />
    </div>
    <asp:Repeater ID="Productlists" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this, 'cbID')" /></th><th>编号</th><th>商品名称</th><th>分类</th><th>状态</th><th>指定</th><th>商城价</th><th>库存</th><th>单位</th><th>地区</th><th>发布人</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("Pro_ID") %>" /></td>
                    <td><%# Eval("Pro_ID") %></td>
                    <td><a href="Product.aspx?ID=<%# Eval("Pro_ID") %>"><%# Eval("Pro_Name") %></a></td>
                    <td><%# className(Convert.ToString(Eval("Pro_CID"))) %></td>
                    <td><%# Eval("Pro_reLabel") %></td>
                    <td><%# Eval("Pro_Label") %></td>
                    <td><%# Eval("Pro_ShopPrice") %></td>
                    <td><%# Eval("Pro_Stock") %></td>
                    <td><%# Eval("ProU_Name") %></td>
                    <td><%# City(Convert.ToString(Eval("Pro_Area"))) %></td>
                    <td><%# Eval("PutoutName") %></td>
                    <td><a href="Product.aspx?ID=<%# Eval("Pro_ID") %>">修改</a>
                        <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="复制" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton1_Click" />
                        <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="放入回收站" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton2_Click" />
                        <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="删除" CommandArgument='<%# Eval("Pro_ID") %>' OnClick="ImageButton3_Click" OnClientClick="return confirm('确定彻底删除该商品吗？')" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <% if (GetPowerStr("del") == "t") { %><input type="button" value="删除选中" onclick="postOption('Product_List.aspx', 'del', checkedValues('cbID'), '确定彻底删除选中的商品吗？')" /><% } %>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
