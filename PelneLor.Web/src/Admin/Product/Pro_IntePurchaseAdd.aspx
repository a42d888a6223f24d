<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_IntePurchaseAdd" Title="团购商品" %>
<%@ Register TagPrefix="uc1" TagName="SelectProduct" Src="../Control/SelectProduct.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <a href="Pro_IntePurchaseList.aspx">团购商品</a> 》 编辑团购商品</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        // price ladder: the first step is txtsl/txtjg, each further step posts txtwsl/txtwjg; Conut is the number of steps
        function addRow(sl, jg) {
            var cell = document.getElementById("ladder").insertRow(-1).insertCell(0);
            cell.colSpan = 2;
            cell.innerHTML = '数量：<input type="text" name="txtwsl" value="' + (sl || '') + '" /> 价格：<input type="text" name="txtwjg" value="' + (jg || '') + '" />';
        }
        function add2() {
            document.getElementById("Conut").value = document.getElementsByName("txtwsl").length + 1;
            return true;
        }
        function StrAdd1() {
            var counts = "<%= strmm %>".split(","), prices = "<%= strqq %>".split(",");
            for (var i = 1; i < <%= strid %>; i++) addRow(counts[i], prices[i]);
        }
    </script>
    <input type="hidden" id="Conut" name="Conut" value="1" />
    <table id="ladder">
        <tr><td>团购商品：</td><td><uc1:SelectProduct ID="SelectProduct1" runat="server" /><asp:Label ID="Label2" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>活动时间：</td><td><cc1:DatePicker ID="dpStart" runat="server" /> 至 <cc1:DatePicker ID="dpEnd" runat="server" /><asp:Label ID="Label3" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>保证金：</td><td><asp:TextBox ID="txtbzj" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtbzj" ErrorMessage="请输入保证金" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtbzj" ValidationExpression="^-?\d+$" ErrorMessage="请输入整数" Display="Dynamic" />
            <asp:Label ID="Label4" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>限购数量：</td><td><asp:TextBox ID="txtxgsl" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtxgsl" ErrorMessage="请输入限购数量" Display="Dynamic" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtxgsl" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入整数" Display="Dynamic" />
            <asp:Label ID="Label5" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>赠送积分：</td><td><asp:TextBox ID="txtzsjf" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtzsjf" ErrorMessage="请输入赠送积分" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtzsjf" ValidationExpression="^-?\d+$" ErrorMessage="请输入整数" Display="Dynamic" />
            <asp:Label ID="Label6" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>活动描述：</td><td><asp:TextBox ID="txthdms" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td>阶梯价格：</td><td>数量：<asp:TextBox ID="txtsl" runat="server" /> 价格：<asp:TextBox ID="txtjg" runat="server" />
            <input type="button" value="增加一级" onclick="addRow()" /><asp:Label ID="Label1" runat="server" ForeColor="Red" /></td></tr>
    </table>
    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</asp:Content>
