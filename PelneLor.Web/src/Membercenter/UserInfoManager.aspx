<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.UserInfoManager" %>
<html>
<head>
    <title>业务信息</title>
    <script type="text/javascript">
        window.onload = function () {
            PelneLor.Web.Membercenter.UserInfoManager.GetMethod(4, function (res) { document.getElementById("categoryList").innerHTML = res.value; });
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>经营类别：</td><td><div id="categoryList"></div></td></tr>
        </table>
    </form>
</body>
</html>
