<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.InvoiceManage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>发票类型</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <a href="invoicemanagelist.aspx">发票类型</a> 》 编辑发票类型</div>
    <table>
        <tr><td>发票名称：</td><td><asp:TextBox ID="txtfpmc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtfpmc" ErrorMessage="请输入发票名称" /></td></tr>
        <tr><td>税率：</td><td><asp:TextBox ID="txtsl" runat="server" /> %
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtsl" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="请输入正确的税率" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
