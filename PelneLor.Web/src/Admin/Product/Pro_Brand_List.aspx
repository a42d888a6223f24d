<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Brand_List" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>商品品牌</title>
    <script src="../style/Select.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 商品品牌</div>
    <div id="opzone"><a href="Brand_Add.aspx">添加品牌</a> 勾选的品牌为推荐品牌。</div>
    <div id="tree"></div>
    <script type="text/javascript">
        drawTree("tree", "<%= allNodes.Replace("\\", "\\\\").Replace("\"", "\\\"") %>", function (key, n) {
            return "<a href=\"Brand_Edit.aspx?id=" + key + "\">修改</a> "
                + "<a href=\"javascript:postOption('Brand_List.aspx', 'xiangshang', '" + key + "')\">上移</a> "
                + "<a href=\"javascript:postOption('Brand_List.aspx', 'xiangxia', '" + key + "')\">下移</a> "
                + "<a href=\"BrandPro.aspx?BID=" + key + "\">商品</a> "
                + "<a href=\"javascript:postOption('Brand_List.aspx', 'BrandDel', '" + key + "', '确定删除该品牌吗？')\">删除</a>";
        });
    </script>
    <asp:Button ID="Button1" runat="server" Text="保存推荐品牌" OnClick="Button1_Click" />
    </form>
</body>
</html>
