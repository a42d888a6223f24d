<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.GroupBuy.groupBuylist" %>
