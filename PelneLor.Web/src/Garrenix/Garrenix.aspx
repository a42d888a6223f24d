<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Garrenix.Garrenixxx4" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>圈子</title></head>
<body>
<form id="form1" runat="server"><a href="Garrenix1.aspx">圈子首页</a></form>
</body>
</html>
