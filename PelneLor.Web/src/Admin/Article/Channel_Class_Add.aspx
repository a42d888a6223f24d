<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.Channel_Class_Add" Title="添加栏目" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：<%= channelBar %> 》 添加栏目</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr>
            <td>所属频道：</td>
            <td><asp:TextBox ID="ChannelID_Text" runat="server" ReadOnly="true" /></td>
        </tr>
        <tr>
            <td>所属类别：</td>
            <td><asp:DropDownList ID="ParentID_List" runat="server" /></td>
        </tr>
        <tr>
            <td>栏目名称：</td>
            <td><asp:TextBox ID="ClassName_Text" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ClassName_Text" ErrorMessage="请输入栏目名称" /></td>
        </tr>
        <tr>
            <td>栏目说明：</td>
            <td><asp:TextBox ID="ClassDes_Text" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="ClassAddBtn" runat="server" Text="添加" OnClick="ClassAddBtn_Click" /></td>
        </tr>
    </table>
</asp:Content>
