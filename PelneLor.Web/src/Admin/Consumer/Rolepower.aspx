<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.Rolepower" Title="角色权限" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="RoleManage.aspx">角色管理</a> 》 <asp:Label ID="Label2" runat="server" Text="角色权限" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <p><asp:Label ID="Label3" runat="server" /> <asp:Label ID="Label4" runat="server" /></p>
    <asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="All" />
    <asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" /> <a href="RoleManage.aspx">返回</a>
</asp:Content>
