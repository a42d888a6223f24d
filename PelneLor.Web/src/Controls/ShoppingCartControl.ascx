<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Controls.ShoppingCartControl" %>
