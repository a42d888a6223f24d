<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.Health.Health" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>健康自测</title>
</head>
<body>
    <div class="optitle">当前位置：健康自测 》 自测题管理&nbsp;&nbsp;<a href="HealthOperation.aspx">[添加自测题]</a></div>
    <table width="100%">
        <tr><td>ID</td><td>标题</td><td>添加时间</td><td>操作</td></tr>
        <% foreach (PelneLor.Model.PelneLor_Health h in new PelneLor.BLL.PelneLor_Health().GetList()) { %>
        <tr>
            <td><%= h.hid %></td>
            <td><%= Server.HtmlEncode(h.hTitle ?? "") %></td>
            <td><%= h.AddTime %></td>
            <td><a href="HealthOperation.aspx?HID=<%= h.hid %>">修改</a> <a href="../../../Health/Default.aspx?ID=<%= h.hid %>" target="_blank">预览</a></td>
        </tr>
        <% } %>
    </table>
</body>
</html>
