<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.ShopManager" Title="店铺列表" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 删除选中的店铺：本页接收 Option=del&ID=编号,编号
        function delSelected(power) {
            if (power != 't') { alert('对不起，你没有删除店铺的权限！'); return false; }
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0 || !confirm('确定要删除选中的店铺吗?')) return false;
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
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 店铺列表 <a href="AddShop.aspx">添加店铺</a></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <div>
        <asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
            <asp:ListItem>推荐店铺</asp:ListItem>
            <asp:ListItem>旺铺</asp:ListItem>
            <asp:ListItem>活跃店铺</asp:ListItem>
            <asp:ListItem>已审核</asp:ListItem>
            <asp:ListItem>人气店铺</asp:ListItem>
            <asp:ListItem>担保店铺</asp:ListItem>
            <asp:ListItem>二级域名开通</asp:ListItem>
        </asp:CheckBoxList>
        <asp:Button ID="Button5" runat="server" Text="分类查询" OnClick="Button5_Click" />
        <asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" />
    </div>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>选择</td><td>店铺编号</td><td>店铺名称</td><td>店主</td><td>主营商品</td><td>店铺类型</td><td>已审核</td><td>开店时间</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" PowerDel='<%# GetPowerStr("del") %>' value="<%# Eval("SID") %>" /></td>
                    <td><%# Eval("ShopNum") %></td>
                    <td><a href="Shop.aspx?ID=<%# Eval("SID") %>"><%# Eval("ShopName") %></a></td>
                    <td><%# UserName(Convert.ToInt32(Eval("UID"))) %></td>
                    <td><%# zysp(Eval("Categories").ToString()) %></td>
                    <td><%# gm(Eval("ShopRank").ToString()) %></td>
                    <td><%# CheckState(Eval("State")) %></td>
                    <td><%# Eval("AddTime") %></td>
                    <td><a href="Shop.aspx?ID=<%# Eval("SID") %>">查看/修改</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <input type="button" value="删除选中" onclick="return delSelected('<%= GetPowerStr("del") %>');" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
