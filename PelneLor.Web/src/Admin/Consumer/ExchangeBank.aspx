<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.ExchangeBank" Title="银行汇款" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 银行汇款</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>会员名：</td><td><asp:Label ID="Label1" runat="server" /></td><td>会员等级：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>资金余额：</td><td><asp:Label ID="Label3" runat="server" /></td><td>可用点券：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
        <tr><td>积分：</td><td><asp:Label ID="Label5" runat="server" /></td><td>有效期剩余(天)：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
    </table>
    <p><a href="MemberInfo.aspx?Pro_ID=<%= Request["hydhid"] %>">返回会员信息</a></p>
    <table class="tableframe">
        <tr><td>汇款金额：</td><td><asp:TextBox ID="TextBox1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入汇款金额" Text="*" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="汇款金额必须是数字" Text="*" /></td></tr>
        <tr><td>汇款日期：</td><td><cc1:DatePicker ID="dpEnd" runat="server" /></td></tr>
        <tr><td>汇入账户：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>赠送点券：</td><td><asp:CheckBox ID="CheckBox1" runat="server" /> <asp:TextBox ID="TextBox4" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox4" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="赠送点券必须是数字" Text="*" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="TextBox2" runat="server" Width="300" /></td></tr>
        <tr><td>内部记录：</td><td><asp:TextBox ID="TextBox3" runat="server" Width="300" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加汇款" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
