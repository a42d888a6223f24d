<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.myOrderLeave" %>
<html>
<head id="Head1" runat="server"><title>订单留言</title></head>
<body>
    <form id="form1" runat="server">
        <h3>订单 <%: orderId %> 留言</h3>
        <table>
            <tr><td>留言人：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
            <tr><td>日期：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
            <tr><td>内容：</td><td><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="5" Columns="50" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入留言内容" Display="Dynamic" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="提交留言" OnClick="Button1_Click" />
                <asp:Button ID="Button2" runat="server" Text="返回订单" CausesValidation="false" OnClick="Button2_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
