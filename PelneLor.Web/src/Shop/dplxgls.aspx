<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Shop.dplxgls" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>回复留言</title></head>
<body>
    <form id="form1" runat="server">
    <div><a href="dplxgl.aspx">店铺留言</a></div>
    <table>
        <tr><td>标题：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>内容：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="回复：" /></td><td><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
