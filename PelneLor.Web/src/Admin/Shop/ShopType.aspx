<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.ShopType" Title="店铺类型" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 <a href="ShopTypeManager.aspx">店铺类型</a> 》 <asp:Label ID="lbtilte" runat="server" Text="店铺类型添加" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>类型名称：</td><td><asp:TextBox ID="TextBox1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写类型名称" Display="Dynamic" /></td></tr>
        <tr><td>租金：</td><td><asp:TextBox ID="TextBox2" runat="server" /> 元
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写租金" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox2" ValidationExpression="\d+(\.\d+)?" ErrorMessage="租金须为数字" Display="Dynamic" /></td></tr>
        <tr><td>有效天数：</td><td><asp:TextBox ID="TextBox3" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="请填写有效天数" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox3" ValidationExpression="\d+" ErrorMessage="天数须为整数" Display="Dynamic" /></td></tr>
        <tr><td>空间大小：</td><td><asp:TextBox ID="TextBox4" runat="server" /> KB
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" ErrorMessage="请填写空间大小" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="TextBox4" ValidationExpression="\d+" ErrorMessage="空间大小须为整数" Display="Dynamic" /></td></tr>
        <tr><td>商品数量：</td><td><asp:TextBox ID="TextBox5" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="请填写商品数量" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="TextBox5" ValidationExpression="\d+" ErrorMessage="商品数量须为整数" Display="Dynamic" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="TextBox6" runat="server" Text="0" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox6" ErrorMessage="请填写排序" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="TextBox6" ValidationExpression="\d+" ErrorMessage="排序须为整数" Display="Dynamic" /></td></tr>
        <tr><td>类型说明：</td><td><asp:TextBox ID="TextBox7" runat="server" TextMode="MultiLine" Rows="3" Columns="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox7" ErrorMessage="请填写类型说明" Display="Dynamic" /></td></tr>
        <tr><td>属性：</td><td><asp:TextBox ID="TextBox8" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" CausesValidation="false" /></td></tr>
    </table>
</asp:Content>
