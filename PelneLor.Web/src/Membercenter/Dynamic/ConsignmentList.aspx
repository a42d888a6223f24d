<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.ConsignmentList" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>发货单</title></head>
<body>
    <form id="form1" runat="server">
    <asp:GridView ID="GridView1" runat="server" EmptyDataText="暂无发货单" />
    <asp:Button ID="DelBtn" runat="server" Text="删除选中" />
    <asp:Button ID="AddBtn" runat="server" Text="添加" />
    </form>
</body>
</html>
