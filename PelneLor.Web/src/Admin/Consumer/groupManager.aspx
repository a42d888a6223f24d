<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.groupManager" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>会员团购</title>
    <script type="text/javascript">
        function post(option, ids) {
            if (ids == '') { alert('请选择团购！'); return; }
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.pathname, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=' + option + '&ID=' + ids);
            alert(xhr.responseText);
            location.reload();
        }
        // 审核
        function Update(id, act) { post('review', id); }
        function Delete(id) { if (confirm('确定要删除吗？')) post('del', id); }
        function selectedIds() {
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            return ids.join(',');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 会员团购</div>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table class="tableframe">
                <tr><td>选择</td><td>标题</td><td>团购商品</td><td>发起会员</td><td>地区</td><td>创建时间</td><td>状态</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value='<%# Eval("Id") %>' /></td>
                    <td><a href='GroupBuyByView.aspx?ID=<%# Eval("Id") %>&amp;proID=<%# Eval("ProID") %>&amp;memID=<%# Eval("MemID") %>&amp;memName=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("MemName"))) %>'><%# Eval("TitleStr") %></a></td>
                    <td><%# Eval("ProName") %></td>
                    <td><%# Eval("MemName") %></td>
                    <td><%# Eval("Area") %></td>
                    <td><%# Eval("CreateTime") %></td>
                    <td><%# GetStateStr(Eval("StateStr")) %></td>
                    <td><%# IsReview(Eval("StateStr"), Eval("Id")) %> <a href="#" onclick="Delete('<%# Eval("Id") %>');return false;">删除</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    <input type="button" value="审核选中" onclick="post('review', selectedIds())" />
    <input type="button" value="删除选中" onclick="if (confirm('确定要删除吗？')) post('del', selectedIds())" />
    </form>
</body>
</html>
