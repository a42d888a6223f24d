<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.AuctionPriceManage" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="~/Admin/Control/PageNavigator.ascx" %>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>我的拍卖出价</title>
    <script type="text/javascript">
        // 删除选中的出价：页面自身接收 Option=del&ID=编号,编号，返回 "条数%提示"
        function delSelected() {
            var ids = [];
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('请选择要删除的出价记录！'); return; }
            if (!confirm('确定要删除选中的出价记录吗?')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + encodeURIComponent(ids.join(',')));
            var text = xhr.responseText;
            alert(text.indexOf('%') >= 0 ? text.substring(text.indexOf('%') + 1) : text);
            location.href = location.href;
        }
        function selectAll(box) {
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3>我的拍卖出价</h3>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><th><input type="checkbox" onclick="selectAll(this)" /></th><th>拍卖商品</th><th>出价（元）</th><th>数量</th><th>出价时间</th><th>状态</th></tr>
        <asp:Repeater ID="AuctionPriceList" runat="server" OnItemCommand="DataList1_ItemCommand">
            <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value="<%# Eval("ID") %>" /></td>
                    <td><a href="../../AuctionContent.aspx?ID=<%# Eval("Pro_Id") %>" target="_blank"><%# ProductName(Eval("Pro_Id").ToString()) %></a></td>
                    <td><%# Eval("AuctionPrices") %></td>
                    <td><%# Eval("BuyCount") %></td>
                    <td><%# Eval("Auctiondate") %></td>
                    <td><%# State(Eval("State").ToString()) %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><input type="button" value="删除选中" onclick="delSelected()" /></p>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
