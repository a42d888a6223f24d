<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.Affiche" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>店铺公告</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 店铺管理 》 店铺公告</div>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>店铺编号</td><td>店铺名称</td><td>公告</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("ShopNum") %></td>
                    <td><%# Eval("ShopName") %></td>
                    <td><%# SubString(Eval("Affiche")) %></td>
                    <td><a href="AfficheOperation.aspx?ID=<%# Eval("SID") %>&amp;page=<%# PageNavigator1.PageIndex %>">修改</a>
                        <asp:LinkButton ID="LBT" runat="server" CommandName="Del" CommandArgument='<%# Eval("SID") %>' OnClick="LBT_OnClick" Text="删除" OnClientClick="return confirm('确定要删除此公告吗?');" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
