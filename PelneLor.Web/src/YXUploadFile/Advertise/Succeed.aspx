<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.YXUploadFile.Advertise.Succeed" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>上传成功</title>
</head>
<body>
    <form id="form1" runat="server">
    <div><asp:Label ID="Label2" runat="server" Text="广告文件上传成功！" /> <a href="../../Admin/Accessories/AdvertiseManagelist.aspx">返回广告列表</a></div>
    </form>
</body>
</html>
