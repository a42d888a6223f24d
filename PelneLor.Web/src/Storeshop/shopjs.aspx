<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Storeshop.shopjs" %>
