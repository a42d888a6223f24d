<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.TWODomainNameOperation" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>修改二级域名</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 店铺管理 》 <a href="TWODomainName.aspx">二级域名</a> 》 修改二级域名</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>店铺编号：</td><td><asp:TextBox ID="txtShopNo" runat="server" ReadOnly="true" /></td></tr>
        <tr><td>二级域名：</td><td><asp:TextBox ID="txtTWODomainName" runat="server" /></td></tr>
        <tr><td>审核：</td><td><asp:RadioButtonList ID="rbtUse" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1">通过</asp:ListItem>
                <asp:ListItem Value="0">不通过</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td>申请时间：</td><td><asp:TextBox ID="txtAddDate" runat="server" ReadOnly="true" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
