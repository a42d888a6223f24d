<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.CustomerLand" %>
<form id="form1" runat="server"></form>
