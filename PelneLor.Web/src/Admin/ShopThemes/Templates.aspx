<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.ShopThemes.Templates" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>店铺模板</title>
    <script type="text/javascript">
        function setpage(i) { location.href = location.pathname + '?TID=<%= Server.UrlEncode(Request.QueryString["TID"]) %>&Event=page&pageIndex=' + i; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 店铺管理 》 <a href="Themes.aspx">店铺风格</a> 》 店铺模板
        <a href="TemplatesOperation.aspx?TID=<%= Server.UrlEncode(Request.QueryString["TID"]) %>">添加模板</a></div>
    <asp:Repeater ID="rptTemplates" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>编号</td><td>模板名称</td><td>所属风格</td><td>页面类型</td><td>状态</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("STID") %></td>
                    <td><%# Eval("STName") %></td>
                    <td><%# GetTName(Convert.ToInt32(Eval("TID"))) %></td>
                    <td><%# Eval("stPageID") %></td>
                    <td><asp:LinkButton ID="lbtUse" runat="server" CommandName="Use" CommandArgument='<%# Eval("STID") + "," + Eval("STState") %>' OnClick="lbtOperation" Text='<%# Eval("STState").ToString() == "1" ? "使用中" : "未使用" %>' /></td>
                    <td><a href="TemplatesOperation.aspx?operationType=Edit&amp;TID=<%# Eval("TID") %>&amp;STID=<%# Eval("STID") %>">修改</a>
                        <asp:LinkButton ID="lbtDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("STID") %>' OnClick="lbtOperation" Text="删除" OnClientClick="return confirm('确定要删除此模板吗?');" /></td>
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
