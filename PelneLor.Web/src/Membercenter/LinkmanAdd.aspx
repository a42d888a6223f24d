<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.LinkmanAdd" %>
<html>
<head><title>新增收货人</title></head>
<body>
    <form id="form1" runat="server">
        <p>请填写收货人、详细地址、电话和电子邮件。<asp:Label ID="Label1" runat="server" /></p>
        <p><a href="DefaultLinkman.aspx">返回收货地址簿</a></p>
    </form>
</body>
</html>
