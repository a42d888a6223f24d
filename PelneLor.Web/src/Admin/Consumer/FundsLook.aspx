<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.FundsLook" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>资金记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 资金记录<asp:Label ID="Label1" runat="server" /></div>
    <table class="tableframe">
        <tr><td>会员名：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>真实姓名：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>汇款方式：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
        <tr><td>金额：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
        <tr><td>入账金额：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
        <tr><td>汇入账户：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
        <tr><td>状态：</td><td><asp:Label ID="Label8" runat="server" /></td></tr>
        <tr><td>经手人：</td><td><asp:Label ID="Label9" runat="server" /></td></tr>
        <tr><td>日期：</td><td><asp:Label ID="Label10" runat="server" /></td></tr>
        <tr><td>备注：</td><td><asp:Label ID="Label11" runat="server" /></td></tr>
        <tr><td>内部记录：</td><td><asp:Label ID="Label12" runat="server" /></td></tr>
    </table>
    <p><a href="MemberInfo.aspx?Pro_ID=<%= Request["Pro_ID"] %>">返回会员信息</a> <asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
