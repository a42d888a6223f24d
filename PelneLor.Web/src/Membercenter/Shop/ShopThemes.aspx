<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Shop.ShopThemes" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>选择店铺风格</title>
    <style type="text/css">.bigDivOver { background: #eef; } .bigDivOut, .bigDivOver { float: left; margin: 4px; } .bigUl { list-style: none; padding: 0; }</style>
    <script type="text/javascript">
        // the styles come from Controls/AjaxCaregory.ashx
        function loadThemes() {
            var xhr = new XMLHttpRequest();
            xhr.open("GET", "../../Controls/AjaxCaregory.ashx?rdm=" + Math.random(), false);
            xhr.send(null);
            document.getElementById("themes").innerHTML = xhr.responseText;
        }
        function show(div, state) {
            div.className = state == 1 ? "bigDivOver" : "bigDivOut";
        }
        // the chosen style (ShopCaregory_<SCID>) goes into TextBox1 and into the shop form that opened this window
        function onclickvalue(value) {
            var id = value.replace("ShopCaregory_", "");
            document.getElementById("TextBox1").value = id;
            var field = (location.search.match(/[?&]field=([^&]*)/) || [])[1];
            if (window.opener && field && window.opener.document.getElementById(field)) {
                window.opener.document.getElementById(field).value = id;
                window.close();
            }
        }
    </script>
</head>
<body onload="loadThemes()">
    <form id="form1" runat="server">
    已选风格：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" />
    <div id="themes"></div>
    </form>
</body>
</html>
