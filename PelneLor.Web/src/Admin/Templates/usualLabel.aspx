<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Templates.usualLabel" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>常用标签</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 常用标签&nbsp;&nbsp;<a href="Mo_CusLabelManage.aspx">[自定义标签管理]</a></div>
    <table>
        <tr><td>[$WebName$]</td><td>网站名称</td></tr>
        <tr><td>[$WebUrl$]</td><td>网站地址</td></tr>
        <tr><td>[$WebSkins$]</td><td>风格文件路径</td></tr>
        <tr><td>[$MyCity$]</td><td>当前城市分站</td></tr>
        <tr><td>{@YX_标签名}</td><td>自定义标签：换成该标签的内容</td></tr>
        <tr><td>&lt;!--$[*表名*]{条数(换行) where(条件) order&lt;排序&gt;}[字段]$--&gt;</td><td>数据标签：按表名、条件和排序列出字段</td></tr>
        <tr><td>{#名称*参数#}</td><td>动态标签</td></tr>
    </table>
    </form>
</body>
</html>
