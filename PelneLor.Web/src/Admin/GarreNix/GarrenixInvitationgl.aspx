<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.GarreNix.GarrenixInvitationgl" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>圈子帖管理</title>
    <script type="text/javascript">
        // 删除圈子帖：本页接收 Option=del&ID=编号,编号，返回 "条数%提示"
        function delPosts(ids) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + encodeURIComponent(ids));
            var text = xhr.responseText;
            alert(text.indexOf('%') >= 0 ? text.substring(text.indexOf('%') + 1) : text);
            location.href = location.href;
        }
        function Mdelete(id, power) {
            if (power != 't') { alert('对不起，你没有删除圈子帖的权限！'); return; }
            if (confirm('确定要删除此帖吗?')) delPosts(String(id));
        }
        function delSelected() {
            var ids = [];
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('请选择要删除的帖子！'); return; }
            if (confirm('确定要删除选中的帖子吗?')) delPosts(ids.join(','));
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 圈子管理 》 圈子帖 <asp:Label ID="Label1" runat="server" /> &nbsp; <a href="GarrenixMemberqz.aspx">返回圈子列表</a></div>
    <p><input type="button" value="删除选中帖子" onclick="delSelected()" /></p>
    <asp:Repeater ID="Questionlists" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>选择</th><th>标题</th><th>发帖人</th><th>发帖时间</th><th>浏览数</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value="<%# Eval("ID") %>" /></td>
                    <td><%# Eval("Headline") %></td>
                    <td><%# Eval("Member") %></td>
                    <td><%# Eval("Sctime") %></td>
                    <td><%# Eval("Number") %></td>
                    <td><a href="#" onclick="Mdelete(<%# Eval("ID") %>,'<%# GetPowerStr("del") %>');return false;">删除</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
