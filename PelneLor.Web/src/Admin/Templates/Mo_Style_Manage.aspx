<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Templates.Mo_Style_Manage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>样式文件管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 样式文件管理&nbsp;&nbsp;<a href="MMemStyleAdd.aspx">[添加样式]</a></div>
    <asp:Repeater ID="Css_List" runat="server">
        <HeaderTemplate>
            <table width="100%">
                <tr><td>ID</td><td>样式名称</td><td>文件</td><td>模板方案</td><td>默认</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("Css_ID") %></td>
                    <td><%# Eval("Css_Name") %></td>
                    <td>Skins/Skins<%# Eval("Css_TP") %>/<%# Eval("Css_FileName") %>.css</td>
                    <td><%# ShowTP(Eval("Css_TP").ToString()) %></td>
                    <td><%# Eval("Css_IsDefault").ToString() == "1" ? "是" : "否" %></td>
                    <td>
                        <a href="Mo_Style_Modi.aspx?Css_ID=<%# Eval("Css_ID") %>">修改</a>
                        <a href="Mo_Style_Manage.aspx?Css_ID=<%# Eval("Css_ID") %>&cssName=Skins<%# Eval("Css_TP") %>/<%# Eval("Css_FileName") %>&action=del" onclick="return confirm('确定要删除该样式及其文件吗？');">删除</a>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    </form>
</body>
</html>
