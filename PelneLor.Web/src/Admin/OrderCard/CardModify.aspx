<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.OrderCard.CardModify" %>
<%@ Register TagPrefix="uc1" TagName="SelectProduct" Src="../Control/SelectProduct.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>修改充值卡</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 <a href="CardList.aspx">充值卡</a> 》 修改充值卡</div>
    <table class="tableframe">
        <tr><td><asp:Label ID="Label1" runat="server" Text="充值卡类型：" /></td><td>
            <asp:RadioButtonList ID="rbCardType" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">本商城充值卡</asp:ListItem><asp:ListItem Value="2">其它公司充值卡</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>销售方式：</td><td>
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="rgPro" Text="通过商城商品出售" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="RadioButton1_CheckedChanged" />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="rgPro" Text="不通过商城出售" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="RadioButton2_CheckedChanged" /></td></tr>
        <tr id="OptionProduct" runat="server"><td>出售商品：</td><td><uc1:SelectProduct ID="SelectProduct1" runat="server" /> <asp:Label ID="Label2" runat="server" ForeColor="Red" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="卡号：" /></td><td><asp:TextBox ID="tbCardNumber" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="密码：" /></td><td><asp:TextBox ID="tbPassword" runat="server" /></td></tr>
        <tr><td>面值：</td><td><asp:TextBox ID="tbFaceValue" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbFaceValue" ErrorMessage="请输入面值" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator_jf" runat="server" ControlToValidate="tbFaceValue" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="面值必须是数字" /></td></tr>
        <tr><td>点数、资金或有效期：</td><td><asp:TextBox ID="tbPoint" runat="server" />
            <asp:DropDownList ID="ddty" runat="server"><asp:ListItem>点</asp:ListItem><asp:ListItem>元</asp:ListItem><asp:ListItem>天</asp:ListItem></asp:DropDownList>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbPoint" ValidationExpression="^\d+$" ErrorMessage="必须是整数" /></td></tr>
        <tr><td>售价：</td><td><asp:TextBox ID="tbprice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbprice" ErrorMessage="请输入售价" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="tbprice" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="售价必须是数字" /></td></tr>
        <tr><td>到期时间：</td><td><cc1:DatePicker ID="tbExpirationDate" runat="server" /></td></tr>
        <tr><td>代理商：</td><td><asp:TextBox ID="tbBusinessAgent" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="tbBusinessAgent" ValidationExpression="^.{0,50}$" ErrorMessage="代理商名称过长" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" /> <asp:Label ID="label" runat="server" /></td></tr>
    </table>
    </form>
</body>
</html>
