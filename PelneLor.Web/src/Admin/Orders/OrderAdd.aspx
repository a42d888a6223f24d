<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orderfrom.OrderAdd" %>
<%@ Register TagPrefix="uc1" TagName="SelectMembers" Src="../Control/SelectMembers.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>添加订单</title>
    <script type="text/javascript">
        // 省市区三级联动（AjaxPro）
        function Province(id) {
            document.getElementById('boroughSpan').innerHTML = '';
            PelneLor.Web.Admin.Orderfrom.OrderAdd.Provinces_City(id, function (res) { document.getElementById('citySpan').innerHTML = res.value; });
        }
        function Citys(id) {
            PelneLor.Web.Admin.Orderfrom.OrderAdd.Provinces_Borough(id, function (res) { document.getElementById('boroughSpan').innerHTML = res.value; });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 <asp:Label ID="Label1" runat="server" Text="添加订单" /></div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>会员：</td><td><uc1:SelectMembers ID="SelUserName" runat="server" /></td></tr>
        <tr><td>收货人姓名：</td><td><asp:TextBox ID="tbName" runat="server" /></td></tr>
        <tr><td>联系人：</td><td><asp:TextBox ID="tbLinkman" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbLinkman" ErrorMessage="请填写联系人" /></td></tr>
        <tr><td>手机：</td><td><asp:TextBox ID="tbPhone" runat="server" /></td></tr>
        <tr><td>地区：</td><td><%= Prvoinces %> <span id="citySpan"></span> <span id="boroughSpan"></span></td></tr>
        <tr><td>地址：</td><td><asp:TextBox ID="tbAddress" runat="server" Columns="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbAddress" ErrorMessage="请填写地址" /></td></tr>
        <tr><td>邮编：</td><td><asp:TextBox ID="tbZip" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbZip" ErrorMessage="请填写邮编" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="tbZip" ValidationExpression="\d{6}" ErrorMessage="邮编为6位数字" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="tbTel" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbTel" ErrorMessage="请填写电话" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbTel" ValidationExpression="[\d\-]+" ErrorMessage="电话格式不正确" /></td></tr>
        <tr><td>传真：</td><td><asp:TextBox ID="tbFax" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="tbFax" ValidationExpression="[\d\-]+" ErrorMessage="传真格式不正确" /></td></tr>
        <tr><td>Email：</td><td><asp:TextBox ID="tbEmail" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="tbEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" /></td></tr>
        <tr><td>送货方式：</td><td><asp:DropDownList ID="ddDeliverymode" runat="server" DataTextField="D_Name" DataValueField="D_ID" /></td></tr>
        <tr><td>付款账户：</td><td><asp:DropDownList ID="ddAccount" runat="server" /></td></tr>
        <tr><td>发票：</td><td>
            <input type="radio" name="rbInvoice" value="" checked="checked" />不需要
            <input type="radio" name="rbInvoice" value="1" />普通发票
            抬头类型：<input type="radio" name="rbInvoiceTitle" value="1" checked="checked" />个人
            <input type="radio" name="rbInvoiceTitle" value="2" />单位</td></tr>
        <tr><td>发票抬头：</td><td><asp:TextBox ID="tbCompanyName" runat="server" /></td></tr>
        <tr><td>单位名称：</td><td><asp:TextBox ID="tbCompany" runat="server" /></td></tr>
        <tr><td>纳税人识别号：</td><td><asp:TextBox ID="tbNumber" runat="server" /></td></tr>
        <tr><td>注册地址：</td><td><asp:TextBox ID="tbRegionAddress" runat="server" /></td></tr>
        <tr><td>注册电话：</td><td><asp:TextBox ID="tbRegionTel" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="tbRegionTel" ValidationExpression="[\d\-]+" ErrorMessage="电话格式不正确" /></td></tr>
        <tr><td>开户银行：</td><td><asp:TextBox ID="tbPay" runat="server" /></td></tr>
        <tr><td>银行账户：</td><td><asp:TextBox ID="tbPayNumber" runat="server" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="tbDescript" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加订单" OnClick="Button1_Click" /> <asp:Label ID="label" runat="server" /></td></tr>
    </table>
    </form>
</body>
</html>
