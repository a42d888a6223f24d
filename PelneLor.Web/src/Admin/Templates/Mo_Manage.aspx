<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Templates.Mo_Manage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>模板方案管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 模板方案管理&nbsp;&nbsp;<a href="Mo_Add.aspx">[添加模板方案]</a></div>
    <asp:Repeater ID="Templates_List" runat="server">
        <HeaderTemplate>
            <table width="100%">
                <tr><td>ID</td><td>方案名称</td><td>方案描述</td><td>状态</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("TP_ID") %></td>
                    <td><%# Eval("TP_Name") %></td>
                    <td><%# Eval("TP_Des") %></td>
                    <td><%# Eval("TP_IsDefault").ToString() == "1" ? "<a href='Mo_Manage.aspx?TPID=" + Eval("TP_ID") + "&action=off'>使用中</a>" : "<a href='Mo_Manage.aspx?TPID=" + Eval("TP_ID") + "&action=on'>启用</a>" %></td>
                    <td>
                        <a href="Mo_TemplateContent_Manage.aspx?TP_ID=<%# Eval("TP_ID") %>">模板管理</a>
                        <a href="Mo_ModiNameDes.aspx?TPID=<%# Eval("TP_ID") %>">修改</a>
                        <asp:LinkButton ID="copyBTN" runat="server" CommandArgument='<%# Eval("TP_ID") %>' OnClick="copyBTN_OnClick">复制</asp:LinkButton>
                        <a href="Mo_Manage.aspx?TPID=<%# Eval("TP_ID") %>&delaction=del" onclick="return confirm('确定要删除该模板方案及其所有模板吗？');">删除</a>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <input type="hidden" id="nowTp" value="<%= nowTp %>" />
    </form>
</body>
</html>
