<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Area.Default" Title="地区管理" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="Area_List.aspx">地区管理</a></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <a href="Area_Operation.aspx?FID=<%= ViewState["FID"] %>">添加地区</a> |
    <a href="Area_List.aspx?Action=BuildCityJS">生成地区JS（/JS/Area.js）</a>
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="rptArea" runat="server">
        <HeaderTemplate>
            <table class="tableframe">
                <tr><td>编号</td><td>名称</td><td>英文名称</td><td>下级数</td><td>分站</td><td>排序</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("ID") %></td>
                    <td><a href="Area_List.aspx?FID=<%# Eval("ID") %>"><%# Eval("Province_city") %></a></td>
                    <td><%# Eval("Enprovince_city") %></td>
                    <td><%# Eval("Child") %></td>
                    <td><asp:LinkButton ID="lbtUse" runat="server" OnClick="lbtOperation" CommandName="Use" CommandArgument='<%# Eval("ID") + "," + Eval("IsUse") %>'
                        Text='<%# Convert.ToString(Eval("IsUse")) == "1" ? "已启用（点击关闭）" : "已关闭（点击启用）" %>' /></td>
                    <td><asp:LinkButton ID="lbtUp" runat="server" OnClick="lbtOperation" CommandName="Up" CommandArgument='<%# Eval("ID") %>' Enabled='<%# MoveEnabled("Up", (int)Eval("ID")) %>' Text="上移" />
                        <asp:LinkButton ID="lbtDown" runat="server" OnClick="lbtOperation" CommandName="Down" CommandArgument='<%# Eval("ID") %>' Enabled='<%# MoveEnabled("Down", (int)Eval("ID")) %>' Text="下移" /></td>
                    <td><a href="Area_Operation.aspx?operationType=Edit&amp;ID=<%# Eval("ID") %>&amp;FID=<%# Eval("Fid") %>">修改</a>
                        <asp:LinkButton ID="lbtDel" runat="server" OnClick="lbtOperation" CommandName="Del" CommandArgument='<%# Eval("ID") %>' Text="删除" OnClientClick="return confirm('确定删除该地区吗？');" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
</asp:Content>
