<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.configuration.system.selectProCategories" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>选择商品分类</title>
    <script type="text/javascript" src="select.js"></script>
    <script type="text/javascript">treeUrl = "SelectCatetegories_ajax.aspx";</script>
</head>
<body onload="SwitchImg(null, '0')">
    <div id="Parent0"></div>
    <input type="button" value="确定" onclick="ReturnValue()" />
</body>
</html>
