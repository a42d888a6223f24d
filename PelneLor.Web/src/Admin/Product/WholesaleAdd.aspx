<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.WholesaleAdd" %>
<%@ Register TagPrefix="uc1" TagName="SelectProduct" Src="../Control/SelectProduct.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>批发商品</title>
</head>
<body>
    <form id="form1" runat="server">
    <script type="text/javascript">
        // price tiers: the first is txtsl/txtjg, each further tier posts txtwsl/txtwjg
        function addRow(sl, jg) {
            var cell = document.getElementById("tiers").insertRow(-1).insertCell(0);
            cell.colSpan = 2;
            cell.innerHTML = '购买数量：<input type="text" name="txtwsl" value="' + (sl || '') + '" onblur="checkIsNum(this)" /> 价格：<input type="text" name="txtwjg" value="' + (jg || '') + '" onblur="checkIsNum(this)" />';
        }
        function checkIsNum(box) {
            if (box.value != "" && !/^[0-9]+$/.test(box.value)) { alert("请输入整数！"); box.value = ""; }
        }
        function add2() { return true; }
        function StrAdd1() {
            var tiers = "<%= StrCountPrice %>".split("|");
            for (var i = 1; i < <%= strid %>; i++) { var t = tiers[i].split(","); addRow(t[0], t[1]); }
        }
    </script>
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <a href="WholesaleList.aspx">批发商品</a> 》 编辑批发商品</div>
    <table id="tiers">
        <tr><td>批发商品：</td><td><uc1:SelectProduct ID="SelectProduct1" runat="server" /><asp:Label ID="lbSelPro" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>会员等级：</td><td><asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td>启用：</td><td><asp:CheckBox ID="CheckBox1" runat="server" /></td></tr>
        <tr><td>价格：</td><td>购买数量：<asp:TextBox ID="txtsl" runat="server" /> 价格：<asp:TextBox ID="txtjg" runat="server" />
            <input type="button" value="增加一级" onclick="addRow()" /></td></tr>
    </table>
    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
    </form>
</body>
</html>
