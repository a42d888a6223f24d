<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Templates.Mo_TemplateContent_Manage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>模板管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 页面模板管理&nbsp;&nbsp;<a href="Mo_Manage.aspx">[模板方案管理]</a>&nbsp;<a href="Mo_TemplateContent_Add.aspx">[添加模板]</a></div>
    <asp:Repeater ID="Templates_List" runat="server">
        <HeaderTemplate>
            <table width="100%">
                <tr><td>ID</td><td>模板名称</td><td>方案</td><td>频道</td><td>类型</td><td>默认</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("Mo_ID") %></td>
                    <td><%# Eval("Mo_Name") %></td>
                    <td><%# Eval("Mo_Tp") %></td>
                    <td><a href="Mo_TemplateContent_Manage.aspx?TP_ID=<%# Eval("Mo_Tp") %>&Channel_ID=<%# Eval("Mo_Channel") %>"><%# Eval("Mo_Channel") %></a></td>
                    <td><%# Eval("Mo_Type") %></td>
                    <td><%# Eval("Mo_IsDefault").ToString() == "1" ? "是" : "否" %></td>
                    <td>
                        <a href="Mo_TemplateContent_Modi.aspx?Mo_ID=<%# Eval("Mo_ID") %>">修改</a>
                        <asp:LinkButton ID="copyBTN" runat="server" CommandArgument='<%# Eval("Mo_ID") %>' OnClick="copyBTN_OnClick">复制</asp:LinkButton>
                        <asp:LinkButton ID="delBtn" runat="server" CommandArgument='<%# Eval("Mo_ID") %>' OnClick="delBtn_OnClick" OnClientClick="return confirm('确定要删除该模板吗？');">删除</asp:LinkButton>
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
