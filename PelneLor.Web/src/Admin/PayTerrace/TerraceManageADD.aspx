<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.PayTerrace.TerraceManageADD" Title="支付平台" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 <a href="TerraceManagelist.aspx">支付平台</a> 》 添加/修改支付平台</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>平台名称：</td><td><asp:TextBox ID="txtptmc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtptmc" ErrorMessage="请填写平台名称" Display="Dynamic" /></td></tr>
        <tr><td>支付方式：</td><td><asp:DropDownList ID="ddPayment" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddPayment_SelectedIndexChanged">
                <asp:ListItem Value="2">支付宝</asp:ListItem>
                <asp:ListItem Value="1">财付通</asp:ListItem>
                <asp:ListItem Value="3">网银</asp:ListItem>
                <asp:ListItem Value="4">线下付款</asp:ListItem>
            </asp:DropDownList></td></tr>
        <tr><td>收款帐号：</td><td><asp:TextBox ID="tbAccount" runat="server" /></td></tr>
        <tr><td>商户号：</td><td><asp:TextBox ID="txtshid" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtshid" ErrorMessage="请填写商户号" Display="Dynamic" /></td></tr>
        <tr><td>密钥：</td><td><asp:TextBox ID="txtmy" runat="server" /></td></tr>
        <tr><td>手续费：</td><td><asp:TextBox ID="txtssfl" runat="server" Text="0" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtssfl" ValidationExpression="\d+(\.\d+)?" ErrorMessage="手续费须为数字" Display="Dynamic" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="TextBox1" runat="server" Text="0" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox1" ValidationExpression="\d+" ErrorMessage="排序须为整数" Display="Dynamic" /></td></tr>
        <tr><td>是否显示：</td><td><asp:RadioButtonList ID="szsz" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Selected="True">显示</asp:ListItem>
                <asp:ListItem Value="1">不显示</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
