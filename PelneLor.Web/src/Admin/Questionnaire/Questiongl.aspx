<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Questionnaire.Questiongl" Title="调查结果" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 问卷调查 》 <asp:Label ID="lbtilte" runat="server" Text="调查结果" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3" width="600">
        <asp:Label ID="Label1" runat="server" />
    </table>
    <p><asp:Button ID="submitButton" runat="server" Text="清空结果" OnClick="submitButton_Click" OnClientClick="return confirm('确定要清空此问题的调查结果吗?');" />
        <a href="javascript:history.back()">返回</a></p>
</asp:Content>
