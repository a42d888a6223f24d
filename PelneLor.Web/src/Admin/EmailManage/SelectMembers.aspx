<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.EmailManage.SelectMembers" %>
<%@ Register TagPrefix="uc1" TagName="SelectMembers" Src="../Control/SelectMembers.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择会员</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>收件会员：<uc1:SelectMembers ID="SelectMembers1" runat="server" title="选择会员" /></div>
    <div>抄送会员：<uc1:SelectMembers ID="SelectMembers2" runat="server" title="选择会员" /></div>
    </form>
</body>
</html>
