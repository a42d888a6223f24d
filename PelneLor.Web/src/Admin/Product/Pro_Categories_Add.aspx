<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Categories_Add" %>
<%@ Register TagPrefix="uc1" TagName="ProductCategories" Src="../Control/ProductCategories.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>商品分类</title>
    <script src="../style/Select.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <a href="Pro_Categories_List.aspx">商品分类</a> 》 <asp:Label ID="ProductCategires" runat="server" Text="添加商品分类" /></div>
    <h3><asp:Label ID="Label2" runat="server" Text="添加商品分类" /></h3>
    <table>
        <tr><td>上级分类：</td><td><asp:TextBox ID="tbProductClass" runat="server" ReadOnly="true" /><asp:HiddenField ID="ClassID" runat="server" />
            <uc1:ProductCategories ID="ProductCategories" runat="server" />
            <script type="text/javascript">bindClassList("ProductCategories", "ClassID");</script></td></tr>
        <tr><td>分类名称：</td><td><asp:TextBox ID="tbCategriesName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbCategriesName" ErrorMessage="请输入分类名称" /></td></tr>
        <tr><td>分类描述：</td><td><asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="Label1" runat="server" ForeColor="Red" /></td></tr>
    </table>
    </form>
</body>
</html>
