<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Shop.OpenShop" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>开通/续费店铺</title>
    <style type="text/css">.noShowCss { display: none; }</style>
    <script type="text/javascript">
        // shows the description of the chosen shop type
        function showType(list) {
            var radios = list.getElementsByTagName("input");
            for (var i = 0; i < radios.length; i++) {
                var info = document.getElementById("ShopTypeInfo_" + radios[i].value);
                if (info) info.className = radios[i].checked ? "showCss" : "noShowCss";
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><a href="AddShop.aspx?ID=1">我的店铺</a></div>
    <table>
        <tr><td>店铺状态：</td><td><asp:Literal ID="ltlState" runat="server" /></td></tr>
        <tr><td>开始日期：</td><td><cc1:DatePicker ID="dpStart" runat="server" /></td></tr>
        <tr><td>店铺类型：</td><td><asp:RadioButtonList ID="rblShopType" runat="server" onclick="showType(this)" /></td></tr>
        <tr><td></td><td><asp:Literal ID="ltlShopTypeContent" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="  开 通  " OnClick="btnSubmit_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
