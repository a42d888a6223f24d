<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ExpressAdd" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>快递公司</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 配送管理 》 <a href="ExpressList.aspx">快递公司</a> 》 编辑快递公司</div>
    <table>
        <tr><td>编号：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>简称：</td><td><asp:TextBox ID="exName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="exName" ErrorMessage="请输入简称" /></td></tr>
        <tr><td>全称：</td><td><asp:TextBox ID="exFullName" runat="server" /></td></tr>
        <tr><td>地址：</td><td><asp:TextBox ID="exAddr" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="exAddr" ErrorMessage="请输入地址" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="exPhon" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="exPhon" ErrorMessage="请输入电话" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="exPhon" ValidationExpression="^[0-9\-]{5,15}$" ErrorMessage="请输入正确的电话" Display="Dynamic" /></td></tr>
        <tr><td>联系人：</td><td><asp:TextBox ID="exPers" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="exPers" ErrorMessage="请输入联系人" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
