<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.AddTermdg" Title="增加有效期" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 增加有效期</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>会员名：</td><td><asp:Label ID="Label1" runat="server" /></td><td>会员等级：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>资金余额：</td><td><asp:Label ID="Label3" runat="server" /></td><td>可用点券：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
        <tr><td>积分：</td><td><asp:Label ID="Label5" runat="server" /></td><td>有效期剩余(天)：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
    </table>
    <p><a href="MemberInfo.aspx?Pro_ID=<%= Request["hydhid"] %>">返回会员信息</a></p>
    <table class="tableframe">
        <tr><td>有效期：</td><td>
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="rbDate" Text="截止到" Checked="true" OnCheckedChanged="RadioButton1_CheckedChanged" />
            <cc1:DatePicker ID="dpDate" runat="server" /> <asp:Label ID="lbDate" runat="server" ForeColor="Red" /><br />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="rbDate" Text="截止到今天" OnCheckedChanged="RadioButton2_CheckedChanged" /></td></tr>
        <tr><td>原因：</td><td><asp:TextBox ID="TextBox3" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox3" ErrorMessage="请输入原因" Text="*" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox4" runat="server" Width="300" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="增加" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
