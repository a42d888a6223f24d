<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Garrenix.Garrenixxx2" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>分类下的圈子</title><base target="_top" />
<script type="text/javascript">function list(id) { top.location.href = 'Garrenixxx.aspx?qz_ID=' + id; }</script>
</head>
<body>
<form id="form1" runat="server"><%= xxlist() %></form>
</body>
</html>
