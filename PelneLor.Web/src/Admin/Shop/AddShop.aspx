<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.AddShop" Title="添加店铺" %>
<%@ Register TagPrefix="uc1" TagName="SelectMembers" Src="../Control/SelectMembers.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 所在地区：Controls/AreaAJAX.ashx 返回下一级地区的选择框，选中的地区编号存入 ClassID
        function LoadArea(parentid, box) {
            var xhr = new XMLHttpRequest();
            xhr.open('GET', '<%= ResolveUrl("~/Controls/AreaAJAX.ashx") %>?datatype=1&parentid=' + parentid + '&showbox=' + box, false);
            xhr.send(null);
            document.getElementById(box).insertAdjacentHTML('beforeend', xhr.responseText);
        }
        function CreateFunction(sel, datatype, box) {
            document.getElementById('<%= ClassID.ClientID %>').value = sel.value;
            while (sel.nextSibling) sel.parentNode.removeChild(sel.nextSibling);
            LoadArea(sel.value, box);
        }
        window.onload = function () { LoadArea(0, '<%= showClassTF.ClientID %>'); };
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 <a href="ShopManager.aspx">店铺列表</a> 》 <asp:Label ID="lbtilte" runat="server" Text="添加店铺" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:HiddenField ID="imgUrlHid1" runat="server" />
    <asp:HiddenField ID="imgUrlHid2" runat="server" />
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>店主（会员）：</td><td><uc1:SelectMembers ID="SelectMembers1" runat="server" title="选择会员" /></td></tr>
        <tr><td>店铺名称：</td><td><asp:TextBox ID="TextBox1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写店铺名称" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox1" ValidationExpression="[\w\u4e00-\u9fa5]{2,30}" ErrorMessage="店铺名称为2到30个汉字、字母、数字或下划线" Display="Dynamic" /></td></tr>
        <tr><td>店铺分类：</td><td><asp:DropDownList ID="DropDownList2" runat="server" /></td></tr>
        <tr><td>主营商品：</td><td><asp:DropDownList ID="DropDownList3" runat="server" /></td></tr>
        <tr><td>店标：</td><td><asp:Image ID="Image1" runat="server" Visible="false" /><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
        <tr><td>所在地区：</td><td><asp:HiddenField ID="ClassID" runat="server" /><span id="showClassTF" runat="server"></span></td></tr>
        <tr><td>详细地址：</td><td><asp:TextBox ID="tbAddress" runat="server" Columns="50" /></td></tr>
        <tr><td>店铺风格编号：</td><td><asp:TextBox ID="TextBox4" runat="server" Text="1" /></td></tr>
        <tr><td>二级域名：</td><td><asp:TextBox ID="TextBox2" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写二级域名" Display="Dynamic" /></td></tr>
        <tr><td>认证图片：</td><td><asp:Image ID="Image2" runat="server" Visible="false" /><asp:FileUpload ID="FileUpload2" runat="server" /></td></tr>
        <tr><td>店铺类型：</td><td><asp:Label ID="Label2" runat="server" />
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="RadioButtonList1" ErrorMessage="请选择店铺类型" Display="Dynamic" /></td></tr>
        <tr><td>店铺介绍：</td><td><asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="创建店铺" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
