<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.goods" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>会员</title></head>
<body>
    <form id="form1" runat="server">
    会员编号：<asp:Label ID="Label3" runat="server" />
    会员名：<asp:Label ID="Label4" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="商品" OnClick="Button1_Click" />
    </form>
</body>
</html>
