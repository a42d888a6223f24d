<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.HailFellowLink" Title="修改友情链接" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 <a href="HailFellowLinkList.aspx">友情链接管理</a> 》 修改友情链接</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>网站名称：</td><td><asp:TextBox ID="tbSiteName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="tbSiteName" ErrorMessage="请输入网站名称" /></td></tr>
        <tr><td>网址：</td><td><asp:TextBox ID="tbSiteUrl" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbSiteUrl" ErrorMessage="请输入网址" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="tbSiteUrl" ValidationExpression="https?://.+" ErrorMessage="网址应以 http:// 开头" /></td></tr>
        <tr><td>网站标志：</td><td><asp:TextBox ID="tbSiteLogo" runat="server" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="tbLevel" runat="server" Text="0" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="tbLevel" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
        <tr><td>网站简介：</td><td><asp:TextBox ID="tbSiteSynopsis" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>链接类型：</td><td><asp:RadioButtonList ID="rbLinkType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">文字链接</asp:ListItem><asp:ListItem Value="2">图片链接</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>状态：</td><td><asp:RadioButtonList ID="rbState" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">待审核</asp:ListItem><asp:ListItem Value="2">终审通过</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>点击数：</td><td><asp:TextBox ID="tbOnclick" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbOnclick" ValidationExpression="\d*" ErrorMessage="请输入数字" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <a href="HailFellowLinkList.aspx">返回</a></td></tr>
    </table>
</asp:Content>
