<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.ShopThemes.TemplatesOperation" Title="店铺模板" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 修改时选中模板原来的页面类型
        window.onload = function () {
            var id = document.getElementById('<%= txtSTPageID.ClientID %>').value;
            if (id != '') document.getElementById('sltTID').value = id;
        };
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 <a href="Themes.aspx">店铺风格</a> 》 添加/修改店铺模板</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:HiddenField ID="txtSTPageID" runat="server" />
    <asp:HiddenField ID="txtTID" runat="server" />
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>所属风格：</td><td><asp:DropDownList ID="ddlThemes" runat="server" /></td></tr>
        <tr><td>页面类型：</td><td><select id="sltTID" name="sltTID">
                <option value="1">店铺首页</option>
                <option value="2">商品列表</option>
                <option value="3">推荐商品</option>
                <option value="4">商品排行</option>
                <option value="5">团购商品</option>
                <option value="6">店铺介绍</option>
                <option value="7">店铺留言</option>
                <option value="10">店内搜索</option>
                <option value="14">二级域名首页</option>
            </select></td></tr>
        <tr><td>模板名称：</td><td><asp:TextBox ID="txtSTName" runat="server" /></td></tr>
        <tr><td>模板内容：</td><td><asp:TextBox ID="txtSTContent" runat="server" TextMode="MultiLine" Rows="20" Columns="90" /></td></tr>
        <tr><td>状态：</td><td><asp:RadioButtonList ID="rbtSTState" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">使用</asp:ListItem>
                <asp:ListItem Value="0">不使用</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
    </table>
</asp:Content>
