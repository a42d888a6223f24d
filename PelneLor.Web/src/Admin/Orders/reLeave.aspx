<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.reLeave" Title="回复留言" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 回复订单 <%= orderId %> 的留言</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>留言时间：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>留言内容：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>回复：</td><td><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></td></tr>
    </table>
</asp:Content>
