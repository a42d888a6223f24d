<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Shop.AddShop" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>我的店铺</title>
    <script type="text/javascript">
        // the pickers: area (configuration/system/iframe.aspx) and style (ShopThemes.aspx) write into the fields named here
        function pickArea() {
            window.open("../../configuration/system/iframe.aspx?FileType=newsclass|<%= tbAddress.ClientID %>|<%= ClassID.ClientID %>&heights=260", "area", "width=420,height=300");
        }
        function pickStyle() {
            window.open("ShopThemes.aspx?field=<%= TextBox4.ClientID %>", "style", "width=640,height=420,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><a href="AddShop.aspx">申请店铺</a> | <a href="AddShop.aspx?ID=1">修改店铺</a> | <a href="OpenShop.aspx">开通/续费</a> |
        <a href="ProductList.aspx">店铺商品</a> | <a href="OrderList.aspx">店铺订单</a> | <a href="../../Shop/dplxgl.aspx">店铺留言</a> |
        <a href="../Dynamic/TerraceManagelist.aspx">支付平台</a></div>
    <h3><asp:Label ID="lbtilte" runat="server" Text="申请我的店铺" /></h3>
    <asp:HiddenField ID="AddTime" runat="server" />
    <asp:HiddenField ID="imgUrlHid1" runat="server" />
    <asp:HiddenField ID="imgUrlHid2" runat="server" />
    <table>
        <tr><td>店铺名称：</td><td><asp:TextBox ID="TextBox1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写店铺名称" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox1" ValidationExpression="[\w\u4e00-\u9fa5]{2,30}" ErrorMessage="店铺名称为2-30个汉字、字母或数字" Display="Dynamic" /></td></tr>
        <tr><td>店铺类型：</td><td><asp:DropDownList ID="DropDownList2" runat="server" /></td></tr>
        <tr><td>经营类目：</td><td><asp:DropDownList ID="DropDownList3" runat="server" /></td></tr>
        <tr><td>店标：</td><td><asp:Image ID="Image1" runat="server" Visible="false" /> <asp:FileUpload ID="FileUpload1" runat="server" onchange="document.getElementById('imgUrlHid1').value = '';" /></td></tr>
        <tr><td>所在地区：</td><td><span id="showClassTF" runat="server"><asp:TextBox ID="tbAddress" runat="server" ReadOnly="true" />
            <asp:HiddenField ID="ClassID" runat="server" /> <a href="javascript:pickArea()">选择地区</a></span></td></tr>
        <tr><td>店铺风格：</td><td><asp:TextBox ID="TextBox4" runat="server" Text="0" /> <a href="javascript:pickStyle()">选择风格</a></td></tr>
        <tr><td>二级域名：</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
        <tr><td>认证图片：</td><td><asp:Image ID="Image2" runat="server" Visible="false" /> <asp:FileUpload ID="FileUpload2" runat="server" onchange="document.getElementById('imgUrlHid2').value = '';" /> <asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>店铺等级：</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="RadioButtonList1" ErrorMessage="请选择店铺等级" Display="Dynamic" /></td></tr>
        <tr><td>店铺简介：</td><td><asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="申请" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
