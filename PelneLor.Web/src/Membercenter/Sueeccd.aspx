<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Sueeccd" %>
<html>
<head id="Head1" runat="server"><title>操作提示</title></head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="Label2" runat="server" Text="操作提示：" /><%: Key %></p>
        <p><a href="<%: Url %>">继续</a> <a href="<%: Back %>">返回</a></p>
    </form>
</body>
</html>
