<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Default" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>后台管理登录</title>
</head>
<body>
    <form id="Form1" runat="server">
    <h3>后台管理登录</h3>
    <table>
        <tr>
            <td>用户名：</td>
            <td><asp:TextBox ID="userloginname" runat="server" /></td>
        </tr>
        <tr>
            <td>密　码：</td>
            <td><asp:TextBox ID="userloginpwd" runat="server" TextMode="Password" /></td>
        </tr>
        <tr>
            <td>验证码：</td>
            <td>
                <asp:TextBox ID="txtCheckCode" runat="server" MaxLength="5" Width="60" />
                <img src="tools/checkcode.aspx" alt="验证码" title="看不清，换一张" onclick="this.src='tools/checkcode.aspx?id='+Math.random()" />
            </td>
        </tr>
        <tr>
            <td></td>
            <td><asp:ImageButton ID="login" runat="server" AlternateText="登录" OnClick="login_Click" /></td>
        </tr>
    </table>
    <asp:Label ID="msg" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
