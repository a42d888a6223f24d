<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.RoleMember" Title="角色成员" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="RoleManage.aspx">角色管理</a> 》 <asp:Label ID="Label2" runat="server" Text="角色成员" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <p>角色：<asp:Label ID="Label3" runat="server" />（<asp:Label ID="Label4" runat="server" />）</p>
    <table>
        <tr>
            <td>其他管理员<br /><asp:ListBox ID="lbOption" runat="server" Rows="10" Width="150" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" /></td>
            <td><asp:Button ID="Button3" runat="server" Text="加入角色 &gt;&gt;" OnClick="Button3_Click" /><br /><br />
                <asp:Button ID="Button4" runat="server" Text="&lt;&lt; 移出角色" OnClick="Button4_Click" /></td>
            <td>角色成员<br /><asp:ListBox ID="lbOption2" runat="server" Rows="10" Width="150" OnSelectedIndexChanged="lbOption2_SelectedIndexChanged" /></td>
        </tr>
    </table>
    <asp:Button ID="Button2" runat="server" Text="完成" OnClick="Button2_Click" />
</asp:Content>
