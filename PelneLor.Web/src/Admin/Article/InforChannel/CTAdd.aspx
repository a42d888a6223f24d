<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/Admin.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.Article.InforChannel.CTAdd" Title="频道模板添加" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>所属频道：</td>
            <td><asp:DropDownList ID="ddlChannelName" runat="server" /></td>
        </tr>
        <tr>
            <td>模板类型：</td>
            <td><asp:DropDownList ID="ddlType" runat="server">
                    <asp:ListItem Value="1">首页</asp:ListItem>
                    <asp:ListItem Value="2">列表页</asp:ListItem>
                    <asp:ListItem Value="3">详细页</asp:ListItem>
                    <asp:ListItem Value="4">单页</asp:ListItem>
                </asp:DropDownList></td>
        </tr>
        <tr>
            <td>模板内容：</td>
            <td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="submit" runat="server" Text="提交" OnClick="submit_Click" /></td>
        </tr>
    </table>
</asp:Content>
