<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.Templates.Mo_Dynamic" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>添加动态页面</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 添加动态页面&nbsp;&nbsp;<a href="Mo_Dynamic_Manage.aspx">[动态页面管理]</a></div>
    <table>
        <tr>
            <td>页面名称：</td>
            <td><asp:TextBox ID="DynamicPageName" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="DynamicPageName" ErrorMessage="请输入页面名称" /></td>
        </tr>
        <tr>
            <td>页面说明：</td>
            <td><asp:TextBox ID="DynamicPageText" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td>
        </tr>
        <tr>
            <td>页面内容：</td>
            <td><asp:TextBox ID="TemplateContent" runat="server" TextMode="MultiLine" Rows="20" Columns="100" />
                <asp:RequiredFieldValidator ID="rfvContent" runat="server" ControlToValidate="TemplateContent" ErrorMessage="请输入页面内容" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="addBtn" runat="server" Text="添加" OnClick="addBtn_Click" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
