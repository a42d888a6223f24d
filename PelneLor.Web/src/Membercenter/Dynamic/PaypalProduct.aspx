<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.PaypalProduct" %>
<%@ Register TagPrefix="uc1" TagName="SelectProduct" Src="../../Admin/Control/SelectProduct.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>拍卖商品</title></head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/ProductList.aspx">店铺商品</a> 》 拍卖商品</div>
    <table>
        <tr><td>拍卖名称：</td><td><asp:TextBox ID="txtpmc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtpmc" ErrorMessage="请填写拍卖名称" Display="Dynamic" /></td></tr>
        <tr><td>拍卖商品：</td><td><uc1:SelectProduct ID="SelectProduct1" runat="server" /><asp:Label ID="lbselPro" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>开始时间：</td><td><cc1:DatePicker ID="dpStart" runat="server" /></td></tr>
        <tr><td>结束时间：</td><td><cc1:DatePicker ID="dpEnd" runat="server" /></td></tr>
        <tr><td>起拍价：</td><td><asp:TextBox ID="txtqpj" runat="server" /> 元
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtqpj" ErrorMessage="请填写起拍价" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtqpj" ValidationExpression="\d+(\.\d+)?" ErrorMessage="价格为数字" Display="Dynamic" /></td></tr>
        <tr><td>加价幅度：</td><td><asp:TextBox ID="txtjjfd" runat="server" /> 元
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtjjfd" ErrorMessage="请填写加价幅度" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtjjfd" ValidationExpression="\d+(\.\d+)?" ErrorMessage="幅度为数字" Display="Dynamic" /></td></tr>
        <tr><td>保证金：</td><td><asp:TextBox ID="txtbzj" runat="server" /> 元
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtbzj" ValidationExpression="\d+(\.\d+)?" ErrorMessage="保证金为数字" Display="Dynamic" /></td></tr>
        <tr><td>拍卖描述：</td><td><asp:TextBox ID="txtpmms" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
