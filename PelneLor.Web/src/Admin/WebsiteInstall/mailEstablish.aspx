<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.WebsiteInstall.MailEstablish" Title="邮件参数" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="Website.aspx">网站配置</a> 》 邮件参数</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr><td>发信邮箱：</td><td><asp:TextBox ID="txtemail" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtemail" ErrorMessage="请输入发信邮箱" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtemail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" /></td></tr>
        <tr><td>邮箱密码：</td><td><asp:TextBox ID="txtPwd" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPwd" ErrorMessage="请输入邮箱密码" /></td></tr>
        <tr><td>SMTP服务器：</td><td><asp:TextBox ID="txtServerSmtp" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtServerSmtp" ErrorMessage="请输入SMTP服务器" /></td></tr>
        <tr><td>端口：</td><td><asp:TextBox ID="txtPort" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtPort" ValidationExpression="\d+" ErrorMessage="端口为数字" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
