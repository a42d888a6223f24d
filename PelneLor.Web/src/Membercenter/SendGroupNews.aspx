<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.SendGroupNews" %>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>给团购申请人发消息</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label1" runat="server" Text="给团购申请人发消息" /></h3>
    <table>
        <tr><td>收件人：</td><td><asp:TextBox ID="txtsjr" runat="server" ReadOnly="true" Width="400" /></td></tr>
        <tr><td>消息主题：</td><td><asp:TextBox ID="txtxxzt" runat="server" Width="400" /></td></tr>
        <tr><td>消息内容：</td><td><asp:TextBox ID="txtxxrl" runat="server" TextMode="MultiLine" Rows="6" Width="400" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
