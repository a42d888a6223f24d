<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.Templates.Mo_ViewModiCusLabel" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>预览自定义标签</title>
</head>
<body>
    <div class="optitle">预览自定义标签 <a href="javascript:history.back();">[返回]</a></div>
    <div><%= msg %></div>
</body>
</html>
