<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Membercenter.UserInfoManager" %>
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
            <tr><td><asp:Label ID="Label1" runat="server" Text="经营类别：" /></td><td><div id="categoryList"></div> <asp:LinkButton ID="LinkButton1" runat="server" Text="刷新" /></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="公司名称：" /></td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label3" runat="server" Text="联系人：" /></td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label4" runat="server" Text="联系电话：" /></td><td><asp:TextBox ID="TextBox3" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label5" runat="server" Text="传真：" /></td><td><asp:TextBox ID="TextBox4" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label6" runat="server" Text="电子邮件：" /></td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label7" runat="server" Text="公司网址：" /></td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label8" runat="server" Text="公司地址：" /></td><td><asp:TextBox ID="TextBox7" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label9" runat="server" Text="邮编：" /></td><td><asp:TextBox ID="TextBox8" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label10" runat="server" Text="公司标志：" /></td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label11" runat="server" Text="营业执照：" /></td><td><asp:FileUpload ID="FileUpload2" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label12" runat="server" Text="公司介绍：" /></td><td><FCKeditorV2:FCKeditor ID="DemoEditor" runat="server" /></td></tr>
            <tr><td></td><td><asp:Label ID="Label13" runat="server" /><asp:Label ID="Label14" runat="server" /><asp:Label ID="Label15" runat="server" /></td></tr>
        </table>
    </form>
</body>
</html>
