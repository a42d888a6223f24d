<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.EmailManage.EmailManage" Title="发送邮件" %>
<%@ Register TagPrefix="uc1" TagName="SelectMembers" Src="../Control/SelectMembers.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 发送邮件</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <a href="../Accessories/NewsManage.aspx">站内短消息</a>
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>收件人：</td><td>
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="rbTo" Text="全部会员" Checked="true" OnCheckedChanged="RadioButton1_CheckedChanged" /><br />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="rbTo" Text="按会员等级" OnCheckedChanged="RadioButton2_CheckedChanged" />
            <asp:DataList ID="dg1" runat="server" DataKeyField="Rank_ID" RepeatDirection="Horizontal">
                <ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /><%# Eval("Rank_name") %></ItemTemplate>
            </asp:DataList>
            <asp:RadioButton ID="RadioButton3" runat="server" GroupName="rbTo" Text="指定会员" OnCheckedChanged="RadioButton3_CheckedChanged" />
            <uc1:SelectMembers ID="SelectMembers1" runat="server" title="选择会员" width="300px" />
            <asp:LinkButton ID="LinkButton1" runat="server" CausesValidation="false" OnClick="LinkButton1_Click" /><br />
            <asp:RadioButton ID="RadioButton4" runat="server" GroupName="rbTo" Text="指定邮件地址" OnCheckedChanged="RadioButton4_CheckedChanged" />
            <asp:TextBox ID="TextBox1" runat="server" Width="300" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)*$" ErrorMessage="邮件地址格式不正确" /></td></tr>
        <tr><td>邮件服务器：</td><td><asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox2" ValidationExpression="^[\w.-]+$" ErrorMessage="邮件服务器格式不正确" /></td></tr>
        <tr><td>邮件主题：</td><td><asp:TextBox ID="txtxxzt" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtxxzt" ErrorMessage="请输入邮件主题" /></td></tr>
        <tr><td>邮件内容：</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
        <tr><td></td><td>
            <asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" />
            <asp:Button ID="Button3" runat="server" Text="重置" CausesValidation="false" OnClick="Button3_Click" />
            <asp:Button ID="Button2" runat="server" Text="刷新" CausesValidation="false" OnClick="Button2_Click" /></td></tr>
    </table>
</asp:Content>
