<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.TestTag" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>注册项页面生成</title></head>
<body>
    <form id="form1" runat="server">
    <div <%= IsShopOn() %>><img src="<%= GetLogo() %>" alt="logo" /></div>
    <a href="Region.html">Region.html</a> 已由 Admin/XML/Region.xml 与 Region.xslt 重新生成。
    </form>
</body>
</html>
