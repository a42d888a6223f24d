<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.WebsiteInstall.Succeed" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>操作成功</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label2" runat="server" Text="设置保存成功" /></h3>
    <p><a href="Website.aspx">返回网站配置</a></p>
    </form>
</body>
</html>
