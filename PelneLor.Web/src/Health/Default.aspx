<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Health.Default" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>健康自测</title>
<script type="text/javascript">
// 问题与答案由 AjaxHealth.ashx 取得：NO 为当前题号（hidNO），SHOW=show 显示该题的答案，否则显示第 NO 题（题目答完显示结论）
function Ask(id, no, show) {
    var x = new XMLHttpRequest();
    x.open("GET", "AjaxHealth.ashx?ID=" + id + "&NO=" + no + "&SHOW=" + show + "&t=" + new Date().getTime(), true);
    x.onreadystatechange = function () { if (x.readyState == 4) document.getElementById("divQA").innerHTML = x.responseText; };
    x.send(null);
}
function No() { return parseInt(document.getElementById("hidNO").value, 10); }
function Show(id) { Ask(id, No(), "show"); }
function Next(id) { Ask(id, No() + 1, "next"); }
function Next1(id) { Ask(id, No() + 1, "next"); }
</script>
</head>
<body>
<form id="form1" runat="server">
<h1><asp:Label ID="lblName" runat="server" /></h1>
<div><asp:Literal ID="lblContent" runat="server" /></div>
<div id="divQA"><asp:Literal ID="lblQOrA" runat="server" /></div>
</form>
</body>
</html>
