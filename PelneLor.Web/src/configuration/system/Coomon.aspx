<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.configuration.system.Common" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>清除数据中的挂马脚本</title></head>
<body>
    <form id="form1" runat="server">
    表名：<asp:TextBox ID="TextBox1" runat="server" />
    列名：<asp:TextBox ID="TextBox2" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="清除" OnClick="Button1_Click" />
    <asp:Label ID="Label1" runat="server" />
    </form>
</body>
</html>
