<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Auction_Add" %>
<%@ Register TagPrefix="uc1" TagName="SelectProduct" Src="../Control/SelectProduct.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>拍卖商品</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <a href="Pro_Auction_List.aspx">拍卖商品</a> 》 编辑拍卖商品</div>
    <table>
        <tr><td>活动名称：</td><td><asp:TextBox ID="txtpmc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtpmc" ErrorMessage="请输入活动名称" /></td></tr>
        <tr><td>拍卖商品：</td><td><uc1:SelectProduct ID="SelectProduct1" runat="server" /><asp:Label ID="lbselPro" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>开始时间：</td><td><cc1:DatePicker ID="dpStart" runat="server" /></td></tr>
        <tr><td>结束时间：</td><td><cc1:DatePicker ID="dpEnd" runat="server" /></td></tr>
        <tr><td>起拍价：</td><td><asp:TextBox ID="txtqpj" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtqpj" ErrorMessage="请输入起拍价" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtqpj" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请输入正确的金额" Display="Dynamic" /></td></tr>
        <tr><td>加价幅度：</td><td><asp:TextBox ID="txtjjfd" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtjjfd" ErrorMessage="请输入加价幅度" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtjjfd" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请输入正确的金额" Display="Dynamic" /></td></tr>
        <tr><td>保证金：</td><td><asp:TextBox ID="txtbzj" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtbzj" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请输入正确的金额" /></td></tr>
        <tr><td>拍卖描述：</td><td><asp:TextBox ID="txtpmms" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
