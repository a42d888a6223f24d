<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Templates.Mo_Dynamic_Manage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>动态页面管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 动态页面管理&nbsp;&nbsp;<a href="MMemDynamic.aspx">[添加动态页面]</a></div>
    <asp:Repeater ID="DynamicPage_List" runat="server">
        <HeaderTemplate>
            <table width="100%">
                <tr><td>ID</td><td>页面名称</td><td>页面说明</td><td>更新时间</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("DynamicPage_ID") %></td>
                    <td><%# Eval("DynamicPage_Name") %></td>
                    <td><%# Eval("DynamicPage_Text") %></td>
                    <td><%# Eval("DynamicPage_Date") %></td>
                    <td>
                        <a href="Mo_Dynamic_Modi.aspx?dyID=<%# Eval("DynamicPage_ID") %>">修改</a>
                        <a href="Mo_Dynamic_Manage.aspx?dyID=<%# Eval("DynamicPage_ID") %>&delaction=del&page=<%# pageIndexNow %>" onclick="return confirm('确定要删除该动态页面吗？');">删除</a>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <div><%= ShowPageText %></div>
    </form>
</body>
</html>
