<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Brand_Add" Title="添加品牌" %>
<%@ Register TagPrefix="uc1" TagName="ProductCategoriesList" Src="Control/ProductCategoriesList.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="../style/Select.js" type="text/javascript"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <a href="Brand_List.aspx">商品品牌</a> 》 添加品牌</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr><td>品牌名称：</td><td><input id="StairCategories" name="StairCategories" type="text" /></td></tr>
        <tr><td>上级品牌：</td><td><input id="rpitchon" name="rpitchon" type="radio" checked="checked" onclick="document.getElementById('CategoriesValue').innerHTML='一级分类：';" />作为一级品牌
            <span id="CategoriesValue">一级分类：</span><br />
            <span class="ClassOne"><%= StairSelectList %></span> <span class="ClassTwo"></span> <span class="ClassThree"></span></td></tr>
        <tr><td>品牌LOGO：</td><td><asp:FileUpload ID="FileUpload" runat="server" /> <asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>品牌性质：</td><td><asp:CheckBoxList ID="tbBrandProperty" runat="server" RepeatDirection="Horizontal" RepeatColumns="6">
            <asp:ListItem Value="1">热销</asp:ListItem><asp:ListItem Value="2">团购</asp:ListItem><asp:ListItem Value="3">拍卖</asp:ListItem>
            <asp:ListItem Value="4">新上</asp:ListItem><asp:ListItem Value="5">推荐</asp:ListItem><asp:ListItem Value="6">包邮</asp:ListItem></asp:CheckBoxList></td></tr>
        <tr><td>商品分类：</td><td><input id="cbType" name="cbType" type="checkbox" checked="checked" />品牌所属的商品分类<br />
            <asp:HiddenField ID="ClassID" runat="server" /><uc1:ProductCategoriesList ID="Prom" runat="server" />
            <script type="text/javascript">bindClassList("ProductCategories", "<%= ClassID.ClientID %>");</script></td></tr>
        <tr><td>品牌简介：</td><td><asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /> <asp:Label ID="lbInfo" runat="server" ForeColor="Red" /></td></tr>
    </table>
</asp:Content>
