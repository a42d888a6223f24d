<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Garrenix.Garrenixsp" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>圈子推荐商品</title><base target="_top" />
<script type="text/javascript">function list(id) { top.location.href = '../ProductContent.aspx?ID=' + id; }</script>
</head>
<body>
<form id="form1" runat="server"><%= xxlist() %></form>
</body>
</html>
