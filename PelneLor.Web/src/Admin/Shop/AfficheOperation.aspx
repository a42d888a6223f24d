<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.AfficheOperation" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>修改店铺公告</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 店铺管理 》 <a href="Affiche.aspx">店铺公告</a> 》 修改公告</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>店铺编号：</td><td><asp:TextBox ID="txtShopNo" runat="server" ReadOnly="true" /></td></tr>
        <tr><td>公告：</td><td><asp:TextBox ID="txtAffiche" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
