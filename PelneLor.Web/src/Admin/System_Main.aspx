<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.System_Manage" %>
<%@ Register TagPrefix="uc1" TagName="System_Manage" Src="Control/System_Manage.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>系统参数</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：系统设置 》 <a href="WebsiteInstall/Website.aspx">网站配置</a> 》 系统参数</div>
    <uc1:System_Manage ID="SysContorl" runat="server" />
    </form>
</body>
</html>
