<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Control.ProductCategories" %>
<%= SelectList %>
