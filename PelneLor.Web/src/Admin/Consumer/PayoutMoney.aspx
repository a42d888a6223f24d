<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.PayoutMoney" Title="支出资金" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 支出资金</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>会员名：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>资金余额：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>支出金额：</td><td><asp:TextBox ID="tbPayMoney" runat="server" />
            <asp:RequiredFieldValidator ID="rfvPayMoney" runat="server" ControlToValidate="tbPayMoney" ErrorMessage="请输入支出金额" Text="*" />
            <asp:RegularExpressionValidator ID="revPayMoney" runat="server" ControlToValidate="tbPayMoney" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="支出金额必须是数字" Text="*" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="tbRemark" runat="server" Width="300" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="tbBosomNote" runat="server" Width="300" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="支出" OnClick="Button1_Click" /></td></tr>
    </table>
    <p><a href="MemberInfo.aspx?Pro_ID=<%= Request["hydhid"] %>">返回会员信息</a></p>
</asp:Content>
