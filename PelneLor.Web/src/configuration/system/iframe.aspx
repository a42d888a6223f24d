<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.configuration.system.iframe" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>选择</title></head>
<body style="margin:0">
    <div id="select_iframe" runat="server"></div>
</body>
</html>
