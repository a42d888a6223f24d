<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.ShopThemes.Themes" Title="店铺风格" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(i) { location.href = location.pathname + '?Event=page&pageIndex=' + i; }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 店铺风格 <a href="ThemesOperation.aspx">添加风格</a></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="rptThemes" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>编号</td><td>风格名称</td><td>说明</td><td>文件夹</td><td>状态</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("TID") %></td>
                    <td><%# Eval("TName") %></td>
                    <td><%# Eval("TInfo") %></td>
                    <td><%# Eval("TDec") %></td>
                    <td><asp:LinkButton ID="lbtUse" runat="server" CommandName="Use" CommandArgument='<%# Eval("TID") + "," + Eval("TState") %>' OnClick="lbtOperation" Text='<%# Eval("TState").ToString() == "1" ? "使用中" : "未使用" %>' /></td>
                    <td><a href="ThemesOperation.aspx?operationType=Edit&amp;TID=<%# Eval("TID") %>">修改</a>
                        <a href="Templates.aspx?TID=<%# Eval("TID") %>">模板</a>
                        <a href="Css.aspx?TID=<%# Eval("TID") %>">样式</a>
                        <asp:LinkButton ID="lbtDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("TID") %>' OnClick="lbtOperation" Text="删除" OnClientClick="return confirm('确定要删除此风格吗?');" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <%= ps == null ? "" : ps.navStr %>
</asp:Content>
