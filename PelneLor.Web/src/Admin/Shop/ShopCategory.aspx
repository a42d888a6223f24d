<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.ShopCategory" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>店铺分类</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 店铺管理 》 店铺分类 <a href="ShopCategoryOperation.aspx">添加分类</a></div>
    <asp:Repeater ID="rptCategory" runat="server">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>编号</td><td>分类名称</td><td>添加时间</td><td>是否使用</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("scID") %></td>
                    <td><%# Eval("scName") %></td>
                    <td><%# Eval("AddDate") %></td>
                    <td><asp:LinkButton ID="lbtUse" runat="server" CommandName="Use" CommandArgument='<%# Eval("scID") + "," + Eval("IsUse") %>' OnClick="lbtOperation" Text='<%# Eval("IsUse").ToString() == "1" ? "使用中" : "未使用" %>' /></td>
                    <td><a href="ShopCategoryOperation.aspx?SCID=<%# Eval("scID") %>">修改</a>
                        <asp:LinkButton ID="lbtDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("scID") %>' OnClick="lbtOperation" Text="删除" OnClientClick="return confirm('确定要删除此分类吗?');" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    </form>
</body>
</html>
