<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Garrenix.Garrenixrd" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>热门帖子</title><base target="_top" />
</head>
<body>
<form id="form1" runat="server"><%= xxlist() %></form>
</body>
</html>
