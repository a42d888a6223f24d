<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.ShortcutNavList" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>快捷菜单</title>
    <script type="text/javascript">
        function DelNav(ids) {
            if (ids == '' || !confirm('确定删除所选菜单项（含其下级）吗？')) return;
            var x = new XMLHttpRequest();
            x.open('POST', 'ShortcutNavList.aspx', false);
            x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            x.send('Option=del&ID=' + encodeURIComponent(ids));
            alert(x.responseText.replace('%', ''));
            location.href = 'ShortcutNavList.aspx';
        }
        function DelSelected() {
            var ids = '', boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ',';
            DelNav(ids);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：系统设置 》 快捷菜单</div>
    <div id="opzone"><a href="ShortcutNavAdd.aspx">添加菜单项</a> | <a href="ShortcutNavigation.aspx">设置显示的快捷菜单</a></div>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table class="tableframe">
                <tr><td>选择</td><td>菜单名称</td><td>链接地址</td><td>显示</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value="<%# Eval("id") %>" /></td>
                    <td><%# new string('-', (Convert.ToInt32(Eval("depth")) - 1) * 2) %><%# Eval("navName") %></td>
                    <td><%# Eval("navUrl") %></td>
                    <td><%# Convert.ToInt32(Eval("IsSelect")) == 1 ? "是" : "否" %></td>
                    <td><a href="ShortcutNavAdd.aspx?Edit=<%# Eval("id") %>&amp;ParID=<%# Eval("parid") %>">编辑</a>
                        <a href="javascript:DelNav('<%# Eval("id") %>')">删除</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <input type="button" value="删除所选" onclick="DelSelected()" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
