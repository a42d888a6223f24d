<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.ZKTest" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>标签测试</title></head>
<body>
    <form id="form1" runat="server">
    <asp:TextBox ID="txtCode" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /><br />
    <asp:Button ID="btnSubmit" runat="server" Text="解析" OnClick="btnSubmit_Click" />
    <div><asp:Literal ID="ltlHtml" runat="server" /></div>
    </form>
</body>
</html>
