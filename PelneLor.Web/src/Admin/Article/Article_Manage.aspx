<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.Article_Manage" Title="文章管理" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：<%= channelBar %> 》 文章管理</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>ID</td><td>标题</td><td>作者</td><td>点击数</td><td>更新时间</td><td>审核</td><td>固顶</td><td>推荐</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("articleID") %></td>
                    <td><%# Eval("title") %></td>
                    <td><%# Eval("author") %></td>
                    <td><%# Eval("hits") %></td>
                    <td><%# Eval("updateTime", "{0:yyyy-MM-dd}") %></td>
                    <td><%# ActionLink(Eval("articleID"), Eval("stateNow"), "pass", "取消审核", "审核") %></td>
                    <td><%# ActionLink(Eval("articleID"), Eval("onTop"), "onTop", "取消固顶", "固顶") %></td>
                    <td><%# ActionLink(Eval("articleID"), Eval("elite"), "TJ", "取消推荐", "推荐") %></td>
                    <td><a href="Article_Modify.aspx?articleId=<%# Eval("articleID") %>&channelID=<%# Eval("channelID") %>&Class_ID=<%# Eval("classID") %>">修改</a>
                        <a href="Article_Action.ashx?ispower=<%# GetPowerStr("del") %>&actionDel=del&articleId=<%# Eval("articleID") %>" onclick="return confirm('确定要删除该文章吗?');">删除</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
