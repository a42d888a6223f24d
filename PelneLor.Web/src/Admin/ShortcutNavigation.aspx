<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.ShortcutNavigation" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>快捷菜单显示</title>
    <script type="text/javascript">
        function SaveShow() {
            var pv = '', boxes = document.getElementsByName('power');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) pv += boxes[i].value + ',';
            if (pv == '') { alert('请至少选择一项'); return; }
            location.href = 'ShortcutNavigation.aspx?pv=' + pv;
        }
    </script>
</head>
<body>
    <div class="optitle">当前位置：系统设置 》 <a href="ShortcutNavList.aspx">快捷菜单</a> 》 <asp:Label ID="lbtilte" runat="server" Text="设置显示的快捷菜单" /></div>
    <asp:Label ID="main" runat="server" />
    <input type="button" value="保存" onclick="SaveShow()" />
</body>
</html>
