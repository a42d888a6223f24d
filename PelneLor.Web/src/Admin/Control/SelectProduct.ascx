<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Control.SelectProduct" %>
<input type="text" id="<%= ClientID %>Name" name="<%= ClientID %>Name" value="<%= Server.HtmlEncode(PName) %>" readonly="readonly" style="width:<%= width %>" />
<input type="hidden" id="<%= ClientID %>Code" name="<%= ClientID %>Code" value="<%= PID == 0 ? "" : PID.ToString() %>" onchange="<%= onChange %>" />
<% if (!ReadOnly) { %><input type="button" value="<%= title %>" onclick="window.open('<%= ResolveUrl("~/Admin/Product/SelProduct.aspx") %>?type=<%= DsType %>&amp;tchid=<%= ClientID %>Code&amp;tchname=<%= ClientID %>Name', 'SelProduct', 'width=640,height=520,scrollbars=yes')" /><% } %>
