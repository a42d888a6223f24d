<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Control.SelectMembers" %>
<input type="text" id="<%= ClientID %>Name" name="<%= ClientID %>Name" value="<%= HttpUtility.HtmlAttributeEncode(UName) %>" style="width:<%= width == "" ? "200px" : width %>" onchange="document.getElementById('<%= ClientID %>Code').value='';<%= onChange %>" <%= ReadOnly ? "readonly=\"readonly\"" : "" %> />
<input type="hidden" id="<%= ClientID %>Code" name="<%= ClientID %>Code" value="<%= UCODE %>" />
<input type="hidden" id="<%= ClientID %>Depart" name="<%= ClientID %>Depart" value="<%= Depart == -1 ? "" : Depart.ToString() %>" />
<% if (!ReadOnly) { %><input type="button" value="<%= title %>" onclick="window.open('<%= ResolveUrl("~/Admin/Common/SelMembers.aspx") %>?id=<%= ClientID %>','SelMembers','width=500,height=450,scrollbars=yes')" /><% } %>
