<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.Exchangecoupon" Title="兑换点券" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 兑换点券</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>会员名：</td><td><asp:Label ID="Label1" runat="server" /></td><td>会员等级：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>资金余额：</td><td><asp:Label ID="Label3" runat="server" /></td><td>可用点券：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
        <tr><td>积分：</td><td><asp:Label ID="Label5" runat="server" /></td><td>有效期剩余(天)：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
    </table>
    <p><a href="MemberInfo.aspx?Pro_ID=<%= Request["hydhid"] %>">返回会员信息</a></p>
    <table class="tableframe">
        <tr><td>消费资金：</td><td><asp:TextBox ID="TextBox1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入消费资金" Text="*" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="消费资金必须是数字" Text="*" /></td></tr>
        <tr><td>兑换点券：</td><td><asp:TextBox ID="TextBox2" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入兑换点券" Text="*" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox2" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="兑换点券必须是数字" Text="*" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="兑换" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
