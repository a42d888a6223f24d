<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.CashawardReduce" Title="扣除资金" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 扣除资金</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>会员范围：</td><td>
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="rbRange" Text="全部会员" OnCheckedChanged="RadioButton1_CheckedChanged" /><br />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="rbRange" Text="按会员等级" OnCheckedChanged="RadioButton2_CheckedChanged" />
            <asp:DataList ID="dg1" runat="server" DataKeyField="Rank_ID" RepeatDirection="Horizontal">
                <ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /><%# Eval("Rank_name") %></ItemTemplate>
            </asp:DataList>
            <asp:RadioButton ID="RadioButton3" runat="server" GroupName="rbRange" Text="指定会员" OnCheckedChanged="RadioButton3_CheckedChanged" />
            <asp:TextBox ID="TextBox1" runat="server" Width="300" /> (多个会员名用英文逗号分隔)</td></tr>
        <tr><td>扣除金额：</td><td><asp:TextBox ID="txtdj" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtdj" ErrorMessage="请输入扣除金额" Text="*" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtdj" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="扣除金额必须是数字" Text="*" /></td></tr>
        <tr><td>原因：</td><td><asp:TextBox ID="TextBox3" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox3" ErrorMessage="请输入原因" Text="*" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox4" runat="server" Width="300" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="扣除" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
