<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ProductImport" Title="批量导入商品" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <a href="Product_List.aspx">商品列表</a> 》 批量导入商品</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <p>选择 Excel 文件（.xls）：第一个工作表名为 Sheet1，第一行为列名：商品名称、商品编码、单位、商城价、市场参考价、重量(Kg)、库存数量、库存报警下限、生产商、商品简介、商品介绍、上架数量。</p>
    <input type="file" id="File1" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="导入" OnClick="Button1_Click" />
</asp:Content>
