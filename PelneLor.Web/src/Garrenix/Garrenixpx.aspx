<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Garrenix.Garrenixpx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>圈子排行</title>
<script type="text/javascript">function list(id) { top.location.href = 'Garrenixxx.aspx?qz_ID=' + id; }</script>
</head>
<body>
<form id="form1" runat="server"><%= xxlist() %></form>
</body>
</html>
