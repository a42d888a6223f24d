<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.DetailLook" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>有效期记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 有效期记录</div>
    <table class="tableframe">
        <tr><td>会员名：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>调整天数：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
        <tr><td>原因：</td><td><asp:Label ID="Label11" runat="server" /></td></tr>
        <tr><td>内部记录：</td><td><asp:Label ID="Label12" runat="server" /></td></tr>
        <tr><td>经手人：</td><td><asp:Label ID="Label9" runat="server" /></td></tr>
        <tr><td>日期：</td><td><asp:Label ID="Label10" runat="server" /></td></tr>
    </table>
    <p><a href="MemberInfo.aspx?Pro_ID=<%= Request["Pro_ID"] %>">返回会员信息</a> <asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
