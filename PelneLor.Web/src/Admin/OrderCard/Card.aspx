<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.OrderCard.Card" Title="添加充值卡" %>
<%@ Register TagPrefix="uc1" TagName="SelectProduct" Src="../Control/SelectProduct.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 <a href="CardList.aspx">充值卡</a> 》 添加充值卡</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td><asp:Label ID="Label1" runat="server" Text="充值卡类型：" /></td><td>
            <asp:RadioButtonList ID="rbCardType" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">本商城充值卡</asp:ListItem><asp:ListItem Value="2">其它公司充值卡</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>销售方式：</td><td>
            <input type="radio" name="rgPro" value="1" <%= Request.Params["rgPro"] == "1" ? "checked=\"checked\"" : "" %> />通过商城商品出售 <uc1:SelectProduct ID="SelectProduct1" runat="server" /> <asp:Label ID="Label2" runat="server" ForeColor="Red" /><br />
            <input type="radio" name="rgPro" value="2" <%= Request.Params["rgPro"] == "1" ? "" : "checked=\"checked\"" %> />不通过商城出售</td></tr>
        <tr><td>添加方式：</td><td>
            <input type="radio" name="rgFS" value="1" <%= Request.Params["rgFS"] == "2" ? "" : "checked=\"checked\"" %> />单张添加
            <input type="radio" name="rgFS" value="2" <%= Request.Params["rgFS"] == "2" ? "checked=\"checked\"" : "" %> />批量添加</td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="卡号：" /></td><td><asp:TextBox ID="tbCardNumber" runat="server" /> <asp:Label ID="Label6" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>密码：</td><td><asp:TextBox ID="tbPassword" runat="server" /> <asp:Label ID="Label7" runat="server" ForeColor="Red" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="批量卡号和密码：" /></td><td>
            <asp:TextBox ID="tbBatch" runat="server" TextMode="MultiLine" Rows="5" Columns="40" /><br />
            每行一张：卡号、分隔符、密码；分隔符 <asp:TextBox ID="tbSp" runat="server" Width="30" /> (默认 |)</td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="面值：" /></td><td><asp:TextBox ID="tbFaceValue" runat="server" /> <asp:Label ID="Label8" runat="server" ForeColor="Red" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbFaceValue" ErrorMessage="请输入面值" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator_jf" runat="server" ControlToValidate="tbFaceValue" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="面值必须是数字" /></td></tr>
        <tr><td>点数、资金或有效期：</td><td><asp:TextBox ID="tbPoint" runat="server" />
            <asp:DropDownList ID="ddty" runat="server"><asp:ListItem>点</asp:ListItem><asp:ListItem>元</asp:ListItem><asp:ListItem>天</asp:ListItem></asp:DropDownList>
            <asp:Label ID="Label9" runat="server" ForeColor="Red" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbPoint" ValidationExpression="^\d+$" ErrorMessage="必须是整数" /></td></tr>
        <tr><td>售价：</td><td><asp:TextBox ID="tbprice" runat="server" /> <asp:Label ID="Label10" runat="server" ForeColor="Red" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbprice" ErrorMessage="请输入售价" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="tbprice" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="售价必须是数字" /></td></tr>
        <tr><td>到期时间：</td><td><cc1:DatePicker ID="tbExpirationDate" runat="server" /></td></tr>
        <tr><td>代理商：</td><td><asp:TextBox ID="tbBusinessAgent" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="tbBusinessAgent" ValidationExpression="^.{0,50}$" ErrorMessage="代理商名称过长" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /> <asp:Label ID="label" runat="server" /></td></tr>
    </table>
</asp:Content>
