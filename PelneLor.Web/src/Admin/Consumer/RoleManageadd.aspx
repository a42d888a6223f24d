<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.RoleManageadd" Title="角色" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="RoleManage.aspx">角色管理</a> 》 <asp:Label ID="Label2" runat="server" Text="添加/修改角色" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr>
            <td>角色名称：</td>
            <td><asp:TextBox ID="tbCategriesName" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbCategriesName" ErrorMessage="请输入角色名称" />
                <asp:Label ID="Label4" runat="server" ForeColor="Red" /></td>
        </tr>
        <tr>
            <td>角色描述：</td>
            <td><asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" /></td>
            <td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
                <asp:Button ID="Button3" runat="server" Text="保存并设置成员" OnClick="Button3_Click" />
                <asp:Button ID="Button2" runat="server" Text="取消" OnClick="Button2_Click" CausesValidation="false" /></td>
        </tr>
    </table>
</asp:Content>
