<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.ProposerList" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="~/Admin/Control/PageNavigator.ascx" %>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>团购申请人</title>
    <script type="text/javascript">
        // 审核（Option=review）或删除（Option=del）申请人：页面自身接收 Option 与 ID，返回提示文字
        function Send(option, id) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=' + option + '&ID=' + encodeURIComponent(id));
            alert(xhr.responseText);
            location.href = location.href;
        }
        function Update(id, act) { Send('review', id); }
        function Del(id) { if (confirm('确定要删除该申请人吗?')) Send('del', id); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3>团购申请人 <a href="SendGroupNews.aspx?gid=<%= gbid %>">给申请人发消息</a></h3>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><th>团购</th><th>申请人</th><th>人数</th><th>电话</th><th>联系方式</th><th>留言</th><th>申请时间</th><th>状态</th><th>操作</th></tr>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("TitleStr") %></td>
                    <td><%# Eval("propName") %></td>
                    <td><%# Eval("perNum") %></td>
                    <td><%# Eval("perPhone") %></td>
                    <td><%# Eval("perContanct") %></td>
                    <td><%# Eval("perSay") %></td>
                    <td><%# Eval("CreateTime") %></td>
                    <td><%# GetStateStr(Eval("State")) %></td>
                    <td><%# IsReview(Eval("State"), Eval("id")) %> <a href="#" onclick="Del('<%# Eval("id") %>'); return false;">删除</a></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
