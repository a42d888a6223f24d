<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.ShortcutNavAdd" Title="快捷菜单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="ShortcutNavList.aspx">快捷菜单</a> 》 <asp:Label ID="lbtilte" runat="server" Text="添加" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr>
            <td>上级菜单：</td>
            <td><asp:DropDownList ID="DropDownList1" runat="server" /></td>
        </tr>
        <tr>
            <td>菜单名称：</td>
            <td><asp:TextBox ID="TextBox1" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入菜单名称" /></td>
        </tr>
        <tr>
            <td>链接地址：</td>
            <td><asp:TextBox ID="TextBox2" runat="server" Width="300" />（相对于 Admin/，如 ModifyPass.aspx）
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入链接地址" /></td>
        </tr>
        <tr>
            <td>显示：</td>
            <td><asp:CheckBox ID="CheckBox1" runat="server" Text="在快捷菜单中显示" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></td>
        </tr>
    </table>
</asp:Content>
