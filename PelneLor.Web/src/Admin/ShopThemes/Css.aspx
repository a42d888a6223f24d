<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.ShopThemes.Css" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>店铺样式</title>
    <script type="text/javascript">
        function setpage(i) { location.href = location.pathname + '?TID=<%= Server.UrlEncode(Request.QueryString["TID"]) %>&Event=page&pageIndex=' + i; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 店铺管理 》 <a href="Themes.aspx">店铺风格</a> 》 店铺样式
        <a href="CssOperation.aspx?TID=<%= Server.UrlEncode(Request.QueryString["TID"]) %>">添加样式</a></div>
    <asp:Repeater ID="rptShopCss" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>编号</td><td>样式名称</td><td>所属风格</td><td>样式目录</td><td>状态</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("SCID") %></td>
                    <td><%# Eval("SCName") %></td>
                    <td><%# GetTName(Convert.ToInt32(Eval("TID"))) %></td>
                    <td><%# Eval("SCPath") %></td>
                    <td><asp:LinkButton ID="lbtUse" runat="server" CommandName="Use" CommandArgument='<%# Eval("SCID") + "," + Eval("SCState") %>' OnClick="lbtOperation" Text='<%# Eval("SCState").ToString() == "1" ? "使用中" : "未使用" %>' /></td>
                    <td><a href="CssOperation.aspx?operationType=Edit&amp;TID=<%# Eval("TID") %>&amp;SCID=<%# Eval("SCID") %>">修改</a>
                        <asp:LinkButton ID="lbtDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("SCID") %>' OnClick="lbtOperation" Text="删除" OnClientClick="return confirm('确定要删除此样式吗?');" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
