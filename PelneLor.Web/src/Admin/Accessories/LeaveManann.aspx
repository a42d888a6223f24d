<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.LeaveManann" Title="留言审核" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 本页接收 Option=del|Auditing&ID=编号，返回 "条数%提示"
        function send(option, ids) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=' + option + '&ID=' + encodeURIComponent(ids));
            var text = xhr.responseText;
            alert(text.indexOf('%') >= 0 ? text.substring(text.indexOf('%') + 1) : text);
            location.href = location.href;
        }
        function Auditing(id) {
            send('Auditing', id);
        }
        function delSelected() {
            var ids = [];
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('请选择要删除的留言！'); return; }
            if (confirm('确定要删除选中的留言吗?')) send('del', ids.join(','));
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 留言管理 》 留言审核</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <input type="button" value="删除选中留言" onclick="delSelected()" />
    <a href="../LeaveWord/leaveList.aspx">留言列表</a>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="LeaveManannR" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>选择</th><th>类型</th><th>标题</th><th>内容</th><th>留言人</th><th>时间</th><th>审核</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value="<%# Eval("LW_ID") %>" /></td>
                    <td><%# LeaveType(Convert.ToString(Eval("LW_Type"))) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("LW_Title")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("LW_Content")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("LW_UserName")) %></td>
                    <td><%# Eval("LW_Time") %></td>
                    <td><%# Auditings(Convert.ToString(Eval("LW_IsAuditing")), Convert.ToString(Eval("LW_ID"))) %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
