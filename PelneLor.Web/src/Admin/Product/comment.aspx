<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.comment" Title="回复评论" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <a href="Comment_List.aspx">商品评论</a> 》 回复评论</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr><td>评论标题：</td><td><asp:Label ID="lblTitle" runat="server" /></td></tr>
        <tr><td>回复内容：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
        <tr><td>审核：</td><td><asp:CheckBox ID="CheckBox1" runat="server" Text="通过审核" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
