<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Garrenix.Garrenixxx1" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>圈子帖子</title><base target="_top" />
</head>
<body>
<form id="form1" runat="server"><%= xxlist() %></form>
</body>
</html>
