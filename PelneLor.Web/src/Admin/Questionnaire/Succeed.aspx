<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Questionnaire.Succeed" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>操作成功</title>
</head>
<body>
    <form id="form1" runat="server">
    <div><asp:Label ID="Label2" runat="server" Text="问卷调查操作成功！" /> <a href="Questionnairelist.aspx">返回问卷列表</a></div>
    </form>
</body>
</html>
