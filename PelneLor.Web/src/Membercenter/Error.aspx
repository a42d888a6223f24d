<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Error" %>
<html>
<head id="Head1" runat="server"><title>错误提示</title></head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="Label2" runat="server" Text="错误提示：" /><%: Key %></p>
        <p><a href="<%: Back %>">返回</a></p>
    </form>
</body>
</html>
