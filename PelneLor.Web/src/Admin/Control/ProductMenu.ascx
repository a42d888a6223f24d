<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Control.ProductMenu" %>
<ul>
    <li><a href="Product_List.aspx">商品列表</a></li>
    <li><a href="Product.aspx">添加商品</a></li>
    <li><a href="probat.aspx">批量编辑</a></li>
    <li><a href="ProductImport.aspx">批量导入</a></li>
    <li><a href="ProReStore.aspx">回收站</a></li>
</ul>
