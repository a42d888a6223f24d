<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Categories_List" Title="商品分类" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="../style/Select.js" type="text/javascript"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 商品分类</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <div id="opzone"><a href="Pro_Categories_Add.aspx">添加分类</a> <a href="Pro_Categories_fl.aspx">首页分类导航</a> 勾选的分类为推荐分类。</div>
    <div id="tree"></div>
    <script type="text/javascript">
        drawTree("tree", "<%= allNodes.Replace("\\", "\\\\").Replace("\"", "\\\"") %>", function (key, n) {
            return "<a href=\"Pro_Categories_Add.aspx?id=" + key + "\">修改</a> "
                + "<a href=\"javascript:postOption('Pro_Categories_List.aspx', 'xiangshang', '" + key + "')\">上移</a> "
                + "<a href=\"javascript:postOption('Pro_Categories_List.aspx', 'xiangxia', '" + key + "')\">下移</a> "
                + "<a href=\"CategoryPro.aspx?CID=" + key + "\">商品</a> "
                + "<a href=\"javascript:postOption('Pro_Categories_List.aspx', 'Del', '" + key + "', '确定删除该分类及其下级分类吗？')\">删除</a>";
        });
    </script>
    <asp:Button ID="Button1" runat="server" Text="保存推荐分类" OnClick="Button1_Click" />
</asp:Content>
