<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.ShopTypeManager" Title="店铺类型" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 删除选中的店铺类型：本页接收 Option=del&ID=编号,编号
        function delSelected() {
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0 || !confirm('确定要删除选中的店铺类型吗?')) return false;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + ids.join(','));
            alert(xhr.responseText.split('%')[1]);
            location.href = location.href;
            return false;
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 店铺类型 <a href="ShopType.aspx">添加类型</a></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>选择</td><td>类型名称</td><td>租金（元）</td><td>有效天数</td><td>商品数量</td><td>空间（KB）</td><td>排序</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" PowerDel='<%# GetPowerStr("del") %>' value="<%# Eval("STID") %>" /></td>
                    <td><%# Eval("STName") %></td>
                    <td><%# Eval("STPrice") %></td>
                    <td><%# Eval("ExpendDays") %></td>
                    <td><%# Eval("ProCount") %></td>
                    <td><%# Eval("ShopSpace") %></td>
                    <td><%# Eval("Taxis") %></td>
                    <td><a href="ShopType.aspx?ID=<%# Eval("STID") %>">修改</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <input type="button" value="删除选中" onclick="return delSelected();" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
