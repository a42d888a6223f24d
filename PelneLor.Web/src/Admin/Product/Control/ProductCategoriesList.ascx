<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Control.ProductCategoriesList" %>
<%= SelectList %>
