<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.OrderCard.CardList" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>充值卡</title>
    <script type="text/javascript">
        function setpage(n) {
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, '').replace(/^&/, '');
            location.search = (q ? q.replace(/^\??/, '?') + '&' : '?') + 'Event=page&pageIndex=' + n;
        }
        function post(ids) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.pathname, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + ids);
            location.reload();
        }
        function Mdelete(id, power) {
            if (power != 't') { alert('对不起，你没有删除充值卡的权限！'); return; }
            if (confirm('确定要删除该充值卡吗？')) post(id);
        }
        function BatchDelete(power) {
            if (power != 't') { alert('对不起，你没有删除充值卡的权限！'); return; }
            var ids = '', boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ',';
            if (ids == '') { alert('请选择充值卡！'); return; }
            if (confirm('确定要删除选中的充值卡吗？')) post(ids);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 充值卡</div>
    <div id="opzone">
        <a href="Card.aspx">添加充值卡</a> |
        <a href="CardList.aspx">全部</a> |
        <a href="CardList.aspx?OCType=Use&amp;State=0">未使用</a> |
        <a href="CardList.aspx?OCType=Use&amp;State=1">已使用</a> |
        <a href="CardList.aspx?OCType=Use&amp;State=2">已售出</a> |
        <a href="CardList.aspx?OCType=Abate&amp;State=0">已失效</a> |
        <a href="CardList.aspx?OCType=1&amp;State=0">商城出售未使用</a> |
        <a href="CardList.aspx?OCType=2&amp;State=0">非商城出售未使用</a>
    </div>
    <asp:GridView ID="dgTBCardInfo" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="dgTBCardInfo_RowDataBound" CssClass="tableframe">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="selectbox" value='<%# Eval("OCW_ID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="OCW_Type" HeaderText="类型" />
            <asp:BoundField DataField="OCW_CardNumber" HeaderText="卡号" />
            <asp:BoundField DataField="OCW_Price" HeaderText="售价" />
            <asp:BoundField DataField="OCW_Point" HeaderText="点数" />
            <asp:BoundField DataField="Pro_ID" HeaderText="出售商品" />
            <asp:BoundField DataField="OCW_WhetherRelease" HeaderText="状态" HtmlEncode="false" />
            <asp:BoundField DataField="OCW_ExpirationDate" HeaderText="到期时间" />
            <asp:BoundField DataField="OCW_FaceValue" HeaderText="面值" />
            <asp:BoundField DataField="OCW_UserName" HeaderText="使用会员" />
            <asp:BoundField DataField="OCW_ID" HeaderText="操作" HtmlEncode="false" />
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    <input type="button" value="删除选中" onclick="BatchDelete('<%= GetPowerStr("del") %>')" />
    </form>
</body>
</html>
