<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.InforChannel.ChannelAnd" Title="频道添加" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：信息频道 》 <%= Title %>&nbsp;&nbsp;<a href="ChannelManage.aspx">[频道管理]</a></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr>
            <td>频道名称：</td>
            <td><asp:TextBox ID="txtName" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="请输入频道名称" /></td>
        </tr>
        <tr>
            <td>目录名称：</td>
            <td><asp:TextBox ID="txtFolder" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvFolder" runat="server" ControlToValidate="txtFolder" ErrorMessage="请输入目录名称" /></td>
        </tr>
        <tr>
            <td>频道类型：</td>
            <td><asp:RadioButtonList ID="rblType" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Selected="True">列表频道</asp:ListItem>
                    <asp:ListItem Value="1">单页频道</asp:ListItem>
                </asp:RadioButtonList></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="submit" runat="server" Text="提交" OnClick="submit_Click" /></td>
        </tr>
    </table>
</asp:Content>
