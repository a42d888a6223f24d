<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.TWODomainName" Title="二级域名" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 二级域名</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>店铺编号</td><td>店铺名称</td><td>二级域名</td><td>审核</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("ShopNum") %></td>
                    <td><%# Eval("ShopName") %></td>
                    <td><%# Eval("TWODomainName") %></td>
                    <td><asp:LinkButton ID="LBTUse" runat="server" CommandName="IsUse" CommandArgument='<%# Eval("SID") %>' OnClick="LBT_OnClick" Text='<%# Eval("Attribute").ToString().Split(",".ToCharArray())[5] == "1" ? "已通过" : "未通过" %>' /></td>
                    <td><a href="TWODomainNameOperation.aspx?ID=<%# Eval("SID") %>&amp;page=<%# PageNavigator1.PageIndex %>">修改</a>
                        <asp:LinkButton ID="LBT" runat="server" CommandName="Del" CommandArgument='<%# Eval("SID") %>' OnClick="LBT_OnClick" Text="删除" Visible='<%# GetPowerStr("del") == "t" %>' OnClientClick="return confirm('确定要删除此二级域名吗?');" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
