<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Succeed.SucceedSave" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>保存成功</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label2" runat="server" Text="保存成功" /></h3>
    <div><%= Key %></div>
    </form>
</body>
</html>
