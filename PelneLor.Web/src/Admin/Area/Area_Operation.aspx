<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Area.Operation" Title="地区" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="Area_List.aspx">地区管理</a> 》 添加/修改地区</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr>
            <td>上级地区：</td>
            <td><select name="sltParentID"><option value="0">作为省份（顶级）</option><%= Area(0) %></select></td>
        </tr>
        <tr>
            <td>名称：</td>
            <td><asp:TextBox ID="txtCName" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCName" ErrorMessage="请输入名称" /></td>
        </tr>
        <tr>
            <td>英文名称：</td>
            <td><asp:TextBox ID="txtECName" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtECName" ErrorMessage="请输入英文名称" /></td>
        </tr>
        <tr>
            <td>启用分站：</td>
            <td><asp:RadioButtonList ID="rbtUse" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">启用</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td>
        </tr>
    </table>
</asp:Content>
