<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.PayTerrace.BankAccount" Title="银行帐户" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 <a href="BankAccount_list.aspx">银行帐户</a> 》 添加/修改银行帐户</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>帐户名称：</td><td><asp:TextBox ID="txtzhmc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtzhmc" ErrorMessage="请填写帐户名称" Display="Dynamic" /></td></tr>
        <tr><td>开户行：</td><td><asp:TextBox ID="txtkhx" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtkhx" ErrorMessage="请填写开户行" Display="Dynamic" /></td></tr>
        <tr><td>帐号：</td><td><asp:TextBox ID="txtzh" runat="server" /></td></tr>
        <tr><td>卡号：</td><td><asp:TextBox ID="txtkh" runat="server" /></td></tr>
        <tr><td>银行标志：</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
        <tr><td>是否显示：</td><td><asp:RadioButtonList ID="szsz" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Selected="True">显示</asp:ListItem>
                <asp:ListItem Value="1">不显示</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="TextBox1" runat="server" Text="0" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="\d+" ErrorMessage="排序须为整数" Display="Dynamic" /></td></tr>
        <tr><td>说明：</td><td><asp:TextBox ID="txtjzsm" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
