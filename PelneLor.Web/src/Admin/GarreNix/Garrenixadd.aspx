<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.GarreNix.Garrenixadd" %>
<%@ Register TagPrefix="uc1" TagName="Garrenix" Src="../Control/garrenix.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>圈子分类</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 圈子管理 》 <asp:Label ID="ProductCategires" runat="server" Text="添加圈子分类" /> &nbsp; <a href="Garrenixlist.aspx">返回分类列表</a></div>
    <h4><asp:Label ID="Label2" runat="server" Text="添加圈子分类" /></h4>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>上级分类：</td><td><uc1:Garrenix ID="Garrenix1" runat="server" /></td></tr>
        <tr><td>分类名称：</td><td><asp:TextBox ID="tbCategriesName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbCategriesName" ErrorMessage="请填写分类名称" Display="Dynamic" /></td></tr>
        <tr><td>分类说明：</td><td><asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="Label1" runat="server" ForeColor="Red" /></td></tr>
    </table>
    </form>
</body>
</html>
