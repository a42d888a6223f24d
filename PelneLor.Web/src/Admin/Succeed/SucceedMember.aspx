<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Succeed.SucceedMember" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>操作成功</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label2" runat="server" Text="操作成功" /></h3>
    <div><%= Key %></div>
    <p><a href="../Consumer/MemberInfo.aspx?Pro_ID=<%= UserID %>">查看会员</a> <a href="../Consumer/MemberAllList.aspx?UserType=0">会员列表</a></p>
    </form>
</body>
</html>
