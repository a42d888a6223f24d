<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.WebsiteInstall.BackDatabase" Title="数据库备份" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 数据库备份</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <p>备份当前数据库到网站的 App_Data 文件夹，并下载备份文件。</p>
    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Admin/images/backup.gif" AlternateText="备份并下载数据库" OnClick="ImageButton1_Click" />
    <asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/Admin/images/back.gif" AlternateText="返回" OnClientClick="location.href='Website.aspx'; return false;" />
</asp:Content>
