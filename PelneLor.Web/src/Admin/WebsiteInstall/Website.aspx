<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.WebsiteInstall.Website" Title="网站配置" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 网站配置
    （<a href="../System_Main.aspx">系统参数</a> | <a href="WebsitePro.aspx">商品参数</a> | <a href="mailEstablish.aspx">邮件参数</a> |
    <a href="DiagramEstablish.aspx">缩略图与水印</a> | <a href="Customercsz.aspx">会员注册参数</a> | <a href="BackDatabase.aspx">数据库备份</a>）</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr><td>网站名称：</td><td><asp:TextBox ID="txtmc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtmc" ErrorMessage="请输入网站名称" /></td></tr>
        <tr><td>网站标题：</td><td><asp:TextBox ID="txtbt" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtbt" ErrorMessage="请输入网站标题" /></td></tr>
        <tr><td>联系电话：</td><td><asp:TextBox ID="txtdh" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtdh" ValidationExpression="[\d\-]*" ErrorMessage="电话格式不正确" /></td></tr>
        <tr><td>传真：</td><td><asp:TextBox ID="txtcz" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtcz" ValidationExpression="[\d\-]*" ErrorMessage="传真格式不正确" /></td></tr>
        <tr><td>电子邮件：</td><td><asp:TextBox ID="txtyz" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtyz" ErrorMessage="请输入电子邮件" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtyz" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*" ErrorMessage="邮件格式不正确" /></td></tr>
        <tr><td>网站域名：</td><td><asp:TextBox ID="tbhttp" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorhttp" runat="server" ControlToValidate="tbhttp" ErrorMessage="请输入网站域名" /></td></tr>
        <tr><td>网站地址：</td><td><asp:TextBox ID="txtdz" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtdz" ErrorMessage="请输入网站地址" /></td></tr>
        <tr><td>LOGO地址：</td><td><asp:TextBox ID="txtldz" runat="server" Width="300" /></td></tr>
        <tr><td>Banner地址：</td><td><asp:TextBox ID="txtbdz" runat="server" Width="300" /></td></tr>
        <tr><td>META关键词：</td><td><asp:TextBox ID="txtgjc" runat="server" Width="300" /></td></tr>
        <tr><td>META描述：</td><td><asp:TextBox ID="txtmms" runat="server" Width="300" /></td></tr>
        <tr><td>关闭网站：</td><td><asp:RadioButtonList ID="rbWhetherSite" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">开放</asp:ListItem><asp:ListItem Value="1">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>关闭说明：</td><td><asp:TextBox ID="txtgwms" runat="server" Width="300" /></td></tr>
        <tr><td>关闭论坛：</td><td><asp:RadioButtonList ID="rbWhetherBBS" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">开放</asp:ListItem><asp:ListItem Value="1">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>论坛关闭说明：</td><td><asp:TextBox ID="txtglms" runat="server" Width="300" /></td></tr>
        <tr><td>版权信息：</td><td><asp:TextBox ID="txtpqxx" runat="server" Width="300" /></td></tr>
        <tr><td>网站模式：</td><td><asp:RadioButtonList ID="rbSiteModel" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">静态地址（.html）</asp:ListItem><asp:ListItem Value="1">动态地址（.aspx）</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>开启店铺：</td><td><asp:RadioButtonList ID="rbWhetherShop" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>开启分站：</td><td><asp:RadioButtonList ID="rbWhetherSites" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>用户协议：</td><td><FCKeditorV2:FCKeditor ID="txt_Content" runat="server" /><asp:TextBox ID="txtyhxy" runat="server" Visible="false" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
