<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.configuration.system.selectArea" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>选择地区</title>
    <script type="text/javascript" src="select.js"></script>
    <script type="text/javascript">
        // the lists of Controls/AjaxArea.ashx call it on change: the lists after sel go, the children of the choice come
        function CreateFunction(sel, datatype, box) {
            var area = document.getElementById(box);
            while (sel && sel.nextSibling) area.removeChild(sel.nextSibling);
            if (sel && !/^\d+$/.test(sel.value)) return;
            var holder = document.createElement("span");
            holder.innerHTML = send("../../Controls/AjaxArea.ashx?datatype=" + datatype + "&parentid=" + (sel ? sel.value : 0) + "&showbox=" + box);
            if (holder.firstChild) area.appendChild(holder.firstChild);
        }
        // the last chosen area goes to the opener
        function chooseArea() {
            var lists = document.getElementById("areaBox").getElementsByTagName("select");
            for (var i = lists.length - 1; i >= 0; i--) {
                if (/^\d+$/.test(lists[i].value)) { hand(lists[i].value, lists[i].options[lists[i].selectedIndex].text); return; }
            }
        }
    </script>
</head>
<body onload="CreateFunction(null, 1, 'areaBox')">
    <div id="areaBox"></div>
    <input type="button" value="确定" onclick="chooseArea()" />
</body>
</html>
