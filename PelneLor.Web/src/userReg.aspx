<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.userReg" %>
<form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server"><asp:Label ID="errinfo" runat="server" ForeColor="Red" /></asp:Panel>
    <asp:Panel ID="Panel2" runat="server"><asp:Label ID="successinfo" runat="server" /></asp:Panel>
</form>
