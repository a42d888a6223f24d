<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.MoveMember" Title="移动会员" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 移动会员</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>会员范围：</td><td>
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="rbRange" Text="全部会员" OnCheckedChanged="RadioButton1_CheckedChanged" Checked="true" /><br />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="rbRange" Text="按会员等级" OnCheckedChanged="RadioButton2_CheckedChanged" />
            <asp:DataList ID="dg1" runat="server" DataKeyField="Rank_ID" RepeatDirection="Horizontal">
                <ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /><%# Eval("Rank_name") %></ItemTemplate>
            </asp:DataList>
            <asp:RadioButton ID="RadioButton3" runat="server" GroupName="rbRange" Text="指定会员" OnCheckedChanged="RadioButton3_CheckedChanged" />
            <asp:TextBox ID="TextBox1" runat="server" Width="300" /> (多个会员名用英文逗号分隔)</td></tr>
        <tr><td>移到等级：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="移动" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
