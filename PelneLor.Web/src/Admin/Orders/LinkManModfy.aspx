<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.LinkManModfy" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>修改收货地址</title>
    <script type="text/javascript">
        // 省市区联动：本页接收 Option=city|Borough&ID=编号，返回下一级的下拉框
        function load(option, id, span) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=' + option + '&ID=' + encodeURIComponent(id));
            document.getElementById(span).innerHTML = xhr.responseText;
        }
        function Province(id) { document.getElementById('boroughSpan').innerHTML = ''; load('city', id, 'citySpan'); }
        function Citys(id) { load('Borough', id, 'boroughSpan'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 修改收货地址 <asp:Label ID="Label2" runat="server" /></div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>联系人：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>收货人姓名：</td><td><asp:TextBox ID="TextBox5" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox5" ErrorMessage="请填写收货人姓名" /></td></tr>
        <tr><td>地区：</td><td><%= Provinces %> <span id="citySpan"><%= City %></span> <span id="boroughSpan"><%= Borough %></span></td></tr>
        <tr><td>地址：</td><td><asp:TextBox ID="TextBox1" runat="server" Columns="50" /></td></tr>
        <tr><td>邮编：</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="TextBox3" runat="server" /></td></tr>
        <tr><td>手机：</td><td><asp:TextBox ID="TextBox4" runat="server" /></td></tr>
        <tr><td>传真：</td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" CausesValidation="false" /></td></tr>
    </table>
    </form>
</body>
</html>
