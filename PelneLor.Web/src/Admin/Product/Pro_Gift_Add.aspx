<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.Product.Pro_Gift_Add" Title="礼品" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <a href="Pro_Gift_list.aspx">赠品</a> 》 编辑礼品</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr><td>礼品名称：</td><td><asp:TextBox ID="txtname" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtname" ErrorMessage="请输入礼品名称" /></td></tr>
        <tr><td>礼品图片：</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
        <tr><td>价格：</td><td><asp:TextBox ID="txtrmb" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtrmb" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请输入正确的价格" /></td></tr>
        <tr><td>积分：</td><td><asp:TextBox ID="txtjf" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtjf" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请输入正确的积分" /></td></tr>
        <tr><td>数量：</td><td><asp:TextBox ID="txtsl" runat="server" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtsl" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>礼品介绍：</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
