<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.backtradingpro" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>退换货</title>
    <script type="text/javascript">
        function setpage(n) {
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, '').replace(/^&/, '');
            location.search = (q ? q.replace(/^\??/, '?') + '&' : '?') + 'Event=page&pageIndex=' + n;
        }
        function ItemDel(ids) {
            if (ids == '') { alert('请选择要删除的记录！'); return; }
            if (!confirm('确定要删除吗？')) return;
            var list = ids.split(','), left = list.length;
            for (var i = 0; i < list.length; i++) {
                PelneLor.Web.Admin.Consumer.backtradingpro.ItemDelIt(list[i], function (res) { if (--left == 0) location.reload(); });
            }
        }
        function selectedIds() {
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            return ids.join(',');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 退换货</div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" CssClass="tableframe">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="selectbox" value='<%# Eval("btid") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="类型"><ItemTemplate><%# bpStatu(Eval("btType")) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="orderid" HeaderText="订单号" />
            <asp:BoundField DataField="proname" HeaderText="商品" />
            <asp:BoundField DataField="procount" HeaderText="数量" />
            <asp:BoundField DataField="name" HeaderText="申请人" />
            <asp:BoundField DataField="addtime" HeaderText="申请时间" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# bpOStatu(Eval("btstate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作"><ItemTemplate>
                <a href='BacktradingproManager.aspx?btID=<%# Eval("btid") %>'>处理</a>
                <a href="#" onclick="ItemDel('<%# Eval("btid") %>');return false;">删除</a>
            </ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    <input type="button" value="删除选中" onclick="ItemDel(selectedIds())" />
    </form>
</body>
</html>
