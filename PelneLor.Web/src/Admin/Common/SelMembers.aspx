<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Common.SelMembers" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>选择会员</title>
    <script type="text/javascript">
        // 选中的会员名（英文逗号分隔）写回打开本窗口的选择控件；只选一个时同时写回会员ID
        function choose() {
            var id = /[?&]id=([^&]*)/.exec(location.search)[1];
            var names = [], codes = [], boxes = document.getElementsByName('member');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) { names.push(boxes[i].title); codes.push(boxes[i].value); }
            window.opener.document.getElementById(id + 'Name').value = names.join(',');
            window.opener.document.getElementById(id + 'Code').value = codes.length == 1 ? codes[0] : '';
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ObjectDataSource ID="odsMembers" runat="server" TypeName="PelneLor.BLL.UserCommon" SelectMethod="GetAll" />
    <asp:Repeater ID="rpMembers" runat="server" DataSourceID="odsMembers">
        <HeaderTemplate><table><tr><td></td><td>会员名</td><td>电子邮件</td></tr></HeaderTemplate>
        <ItemTemplate><tr><td><input type="checkbox" name="member" value='<%# Eval("UID") %>' title='<%# Eval("UserName") %>' /></td><td><%# Eval("UserName") %></td><td><%# Eval("UEmail") %></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <input type="button" value="确定" onclick="choose()" />
    </form>
</body>
</html>
