<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.configuration.system.batchSelectArea" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>选择地区</title>
    <script type="text/javascript" src="select.js"></script>
    <script type="text/javascript">treeUrl = "batchSelectArea_ajax.aspx"; multiple = true;</script>
</head>
<body onload="SwitchImg(null, '0')">
    <form id="form1" runat="server">
    <div id="Parent0"></div>
    <input type="button" value="确定" onclick="ReturnValue()" />
    </form>
</body>
</html>
