<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.configuration.system.SelectCatetegories_ajax" %>
<div id="ProList" runat="server"></div>
