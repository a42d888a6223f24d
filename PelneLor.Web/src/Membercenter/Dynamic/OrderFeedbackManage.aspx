<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.OrderFeedbackManage" %>
<html>
<head><title>订单反馈管理</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="GridView1" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="刷新" />
        <p><a href="myOrderList.aspx">我的订单</a></p>
    </form>
</body>
</html>
