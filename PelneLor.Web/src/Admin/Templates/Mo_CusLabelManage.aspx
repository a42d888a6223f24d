<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Templates.Mo_CusLabelManage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>自定义标签管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 自定义标签管理&nbsp;&nbsp;<a href="Mo_CustomLabel_Add.aspx">[添加自定义标签]</a>&nbsp;<a href="CusLabelKind_Add.aspx">[标签类型]</a>&nbsp;<a href="usualLabel.aspx">[常用标签]</a></div>
    <asp:Repeater ID="CusLabel_List" runat="server">
        <HeaderTemplate>
            <table width="100%">
                <tr><td>ID</td><td>标签名称</td><td>类型</td><td>说明</td><td>内容</td><td>更新时间</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("CusLabel_ID") %></td>
                    <td><%# Eval("CusLabel_Name") %></td>
                    <td><a href="Mo_CusLabelManage.aspx?LabelKindID=<%# Eval("CusLabel_Kind") %>"><%# GetKindName(Eval("CusLabel_Kind").ToString()) %></a></td>
                    <td><%# Eval("CusLabel_Des") %></td>
                    <td><%# Server.HtmlEncode(CutString(Eval("CusLabel_Content").ToString())) %></td>
                    <td><%# Eval("CusLabel_Date") %></td>
                    <td>
                        <a href="Mo_ViewCusLabel.aspx?LabelID=<%# Eval("CusLabel_ID") %>&LabelName=<%# Server.UrlEncode(Eval("CusLabel_Name").ToString()) %>" target="_blank">预览</a>
                        <a href="Mo_ModiCusLabel.aspx?LabelID=<%# Eval("CusLabel_ID") %>">修改</a>
                        <a href="Mo_CusLabelManage.aspx?LabelID=<%# Eval("CusLabel_ID") %>&action=del&page=<%# pageIndexNow %>" onclick="return confirm('确定要删除该标签吗？');">删除</a>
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
