<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.LookMoneyInfo" %>
<html>
<head id="Head1" runat="server"><title>付款详细信息</title></head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="Label1" runat="server" /></h3>
        <table>
            <tr><td>付款人：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
            <tr><td>金额：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
            <tr><td>付款日期：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
            <tr><td>备注：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
            <tr><td>录入者：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
            <tr><td>录入时间：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
        </table>
        <p>记录 <%: IDS %> <a href="javascript:history.go(-1)">返回</a></p>
    </form>
</body>
</html>
