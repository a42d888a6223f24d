<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.ModifyPass" Title="修改密码" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 修改密码</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr>
            <td>原密码：</td>
            <td><asp:TextBox ID="tboldPass" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tboldPass" ErrorMessage="请输入原密码" /></td>
        </tr>
        <tr>
            <td>新密码：</td>
            <td><asp:TextBox ID="tbNewsPass" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbNewsPass" ErrorMessage="请输入新密码" /></td>
        </tr>
        <tr>
            <td>确认新密码：</td>
            <td><asp:TextBox ID="tbRepass" runat="server" TextMode="Password" />
                <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="tbRepass" ControlToCompare="tbNewsPass" ErrorMessage="两次输入的新密码不一致" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="Button1" runat="server" Text="修改密码" OnClick="Button1_Click" /></td>
        </tr>
    </table>
</asp:Content>
