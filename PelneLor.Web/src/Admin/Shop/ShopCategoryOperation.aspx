<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.ShopCategoryOperation" Title="店铺分类" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 <a href="ShopCategory.aspx">店铺分类</a> 》 添加/修改分类</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>分类名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
        <tr><td>是否使用：</td><td><asp:RadioButtonList ID="rblIsUse" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">使用</asp:ListItem>
                <asp:ListItem Value="0">不使用</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
    </table>
</asp:Content>
