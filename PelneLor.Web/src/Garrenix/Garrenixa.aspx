<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Garrenix.Garrenixa" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>发表帖子</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>帖子标题：</td><td><asp:TextBox ID="TextBox1" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写帖子标题" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox1" ValidationExpression="^[\s\S]{1,100}$" ErrorMessage="帖子标题不能超过100个字" Display="Dynamic" /></td></tr>
<tr><td>帖子内容：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
<tr><td colspan="2"><asp:Button ID="Button1" runat="server" Text="发表帖子" OnClick="Button1_Click" /> <a href="../Circle/Circlelist.aspx">返回我的圈子</a></td></tr>
</table>
</form>
</body>
</html>
