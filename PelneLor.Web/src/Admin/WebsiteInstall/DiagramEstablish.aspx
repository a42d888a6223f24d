<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.WebsiteInstall.DiagramEstablish" Title="缩略图与水印" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="Website.aspx">网站配置</a> 》 缩略图与水印</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr><td>缩略图宽度：</td><td><asp:TextBox ID="txtWidth" runat="server" /> 像素
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtWidth" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>缩略图高度：</td><td><asp:TextBox ID="txtHeight" runat="server" /> 像素
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtHeight" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>水印类型：</td><td><asp:RadioButtonList ID="brTypes" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="brTypes_SelectedIndexChanged">
            <asp:ListItem Value="1">图片水印</asp:ListItem><asp:ListItem Value="2" Selected="True">文字水印</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>图片透明度：</td><td><asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0.5">0-1 之间</asp:ListItem></asp:DropDownList>
            <asp:TextBox ID="TextBox1" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="TextBox1" ValidationExpression="[01](\.\d+)?" ErrorMessage="请输入0到1之间的数" /></td></tr>
        <tr><td>文字浓度：</td><td><asp:TextBox ID="tbChar" runat="server" /> (1-10)
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbChar" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
        <tr id="tuinfo" runat="server"><td>水印图片：</td><td><asp:FileUpload ID="FileUpload1" runat="server" />
            <span id="showImg" runat="server"><img id="waterimg" runat="server" alt="水印图片" /></span></td></tr>
        <tr><td>水印文字：</td><td><asp:TextBox ID="txtWriting" runat="server" /></td></tr>
        <tr><td>水印位置：</td><td><asp:DropDownList ID="txtPosition" runat="server">
            <asp:ListItem Value="1">左上</asp:ListItem><asp:ListItem Value="2">中上</asp:ListItem><asp:ListItem Value="3">右上</asp:ListItem>
            <asp:ListItem Value="4">左中</asp:ListItem><asp:ListItem Value="5">中间</asp:ListItem>
            <asp:ListItem Value="7">左下</asp:ListItem><asp:ListItem Value="9" Selected="True">右下</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
