<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.Channel_Class_Manage" Title="类别列表" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：<%= channelBar %> 》 类别列表</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        // 把类别拖到另一类别（或“顶级类别”）上即移到其下：dragClassUpdate.ashx 返回 1 成功，2 不能移到自己或下级类别，0 失败
        function dragClass(ev) { ev.dataTransfer.setData('text', ev.currentTarget.getAttribute('classid')); }
        function dropClass(ev, parentId) {
            ev.preventDefault();
            var xhr = new XMLHttpRequest();
            xhr.open('GET', 'dragClassUpdate.ashx?Class_ID=' + ev.dataTransfer.getData('text') + '&Parent_ID=' + parentId + '&Channel_ID=<%= channelID %>', false);
            xhr.send();
            if (xhr.responseText == '2') alert('不能移到自己或自己的下级类别！');
            else if (xhr.responseText != '1') alert('移动失败！');
            location.href = location.href;
        }
    </script>
    <table width="100%" border="1" cellspacing="0" cellpadding="3">
        <tr><td>ID</td><td ondragover="event.preventDefault()" ondrop="dropClass(event, 0)">类别名称（拖到此处成为顶级类别）</td><td>说明</td><td>操作</td></tr>
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
        <tr>
            <td><%# Eval("Class_ID") %></td>
            <td draggable="<%# GetDraggable() %>" classid="<%# Eval("Class_ID") %>" ondragstart="dragClass(event)" ondragover="event.preventDefault()" ondrop="dropClass(event, <%# Eval("Class_ID") %>)"><%# ClassShow(Eval("Class_Depth"), Eval("Class_Name")) %></td>
            <td><%# Eval("Class_Des") %></td>
            <td><a href="Channel_Class_Modify.aspx?Class_ID=<%# Eval("Class_ID") %>">修改</a>
                <a href="Channel_Class_Change.aspx?Class_ID=<%# Eval("Class_ID") %>&channelID=<%# channelID %>">移动</a>
                <a href="Channel_Class_Del.ashx?ispower=<%# GetPowerStr() %>&action=del&Class_ID=<%# Eval("Class_ID") %>" onclick="return confirm('确定要删除该类别吗?');">删除</a></td>
        </tr>
        </ItemTemplate>
    </asp:Repeater>
    </table>
</asp:Content>
