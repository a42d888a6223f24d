<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.groupBuyView" Title="查看会员团购" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 <a href="groupManager.aspx">会员团购</a> 》 查看</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <h3><asp:Label ID="Label1" runat="server" /></h3>
    <asp:Image ID="Image1" runat="server" />
    <div><asp:Label ID="Label2" runat="server" /></div>
    <div><asp:Label ID="Label3" runat="server" /></div>
    <ul>
        <li><asp:Label ID="Label4" runat="server" /></li>
        <li><asp:Label ID="Label5" runat="server" /></li>
        <li><asp:Label ID="Label6" runat="server" /></li>
        <li><asp:Label ID="Label7" runat="server" /></li>
        <li><asp:Label ID="Label8" runat="server" /></li>
        <li><asp:Label ID="Label9" runat="server" /></li>
        <li><asp:Label ID="Label10" runat="server" /></li>
        <li><asp:Label ID="Label11" runat="server" /></li>
    </ul>
    <h4>给发起会员发送短消息</h4>
    <table class="tableframe">
        <tr><td>标题：</td><td><asp:TextBox ID="TextBox2" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="rfvTitle" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入标题" /></td></tr>
        <tr><td>内容：</td><td><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
