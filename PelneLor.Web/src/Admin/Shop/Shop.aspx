<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.Shop" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>店铺信息</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 店铺管理 》 <a href="ShopManager.aspx">店铺列表</a> 》 <asp:Label ID="lbtilte" runat="server" Text="店铺信息" /></div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>店铺名称：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>开店时间：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>信誉等级：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
        <tr><td>其他：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>访问次数：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
        <tr><td>联系电话：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
        <tr><td>邮编：</td><td><asp:Label ID="Label8" runat="server" /></td></tr>
        <tr><td>手机：</td><td><asp:Label ID="Label9" runat="server" /></td></tr>
        <tr><td>电子邮件：</td><td><asp:Label ID="Label10" runat="server" /></td></tr>
        <tr><td>地址：</td><td><asp:Label ID="Label11" runat="server" /></td></tr>
        <tr><td>是否审核：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
        <tr><td>店铺分类：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>信誉等级：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        <tr><td>访问次数：</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
        <tr><td>店铺属性：</td><td><asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem>推荐店铺</asp:ListItem>
                <asp:ListItem>旺铺</asp:ListItem>
                <asp:ListItem>活跃店铺</asp:ListItem>
                <asp:ListItem>已审核</asp:ListItem>
                <asp:ListItem>人气店铺</asp:ListItem>
                <asp:ListItem>担保店铺</asp:ListItem>
                <asp:ListItem>二级域名开通</asp:ListItem>
            </asp:CheckBoxList></td></tr>
        <tr><td></td><td><asp:Button ID="Btn1" runat="server" Text="修改" OnClick="Btn1_Click" />
            <asp:Button ID="Btn2" runat="server" Text="返回" OnClick="Btn2_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
