<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.Templates.Mo_Style_Modi" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>修改样式</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 修改样式&nbsp;&nbsp;<a href="Mo_Style_Manage.aspx">[样式文件管理]</a></div>
    <asp:Label ID="msg" runat="server" />
    <table>
        <tr>
            <td>样式名称：</td>
            <td><asp:TextBox ID="cssName" runat="server" MaxLength="50" /></td>
        </tr>
        <tr>
            <td>文件名：</td>
            <td><asp:TextBox ID="cssFileName" runat="server" MaxLength="50" />.css</td>
        </tr>
        <tr>
            <td>模板方案：</td>
            <td><asp:DropDownList ID="TP_List" runat="server" /><asp:Label ID="msgkind" runat="server" /></td>
        </tr>
        <tr>
            <td>样式内容：</td>
            <td><asp:TextBox ID="cssContent" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:CheckBox ID="isDefault" runat="server" Text="默认样式" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="modiBtn" runat="server" Text="修改" OnClick="modiBtn_Click" /><asp:Label ID="msgbtn" runat="server" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
