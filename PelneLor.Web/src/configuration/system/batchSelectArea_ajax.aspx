<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.configuration.system.batchSelectArea_ajax" %>
<div id="newsList" runat="server"></div>
