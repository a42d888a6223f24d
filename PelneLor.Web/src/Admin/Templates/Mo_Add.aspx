<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Templates.Mo_Add" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>添加模板方案</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 添加模板方案&nbsp;&nbsp;<a href="Mo_Manage.aspx">[模板方案管理]</a></div>
    <table>
        <tr>
            <td>方案名称：</td>
            <td><asp:TextBox ID="ProgrammeName" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="ProgrammeName" ErrorMessage="请输入方案名称" /></td>
        </tr>
        <tr>
            <td>方案描述：</td>
            <td><asp:TextBox ID="ProgrammeDes" runat="server" MaxLength="50" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="addBtn" runat="server" Text="添加" OnClick="addBtn_Click" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
