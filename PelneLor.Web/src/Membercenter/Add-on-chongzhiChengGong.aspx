<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.chongzhiChengGong" %>
<html>
<head><title>账户充值</title></head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="Label1" runat="server" /></p>
        <p><a href="rechargeable.aspx">返回账户充值</a></p>
    </form>
</body>
</html>
