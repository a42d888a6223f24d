<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.Collection" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>会员收藏</title>
    <script type="text/javascript">
        function setpage(n) {
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, "").replace(/^&/, "");
            location.search = (q ? q.replace(/^\??/, "?") + "&" : "?") + "Event=page&pageIndex=" + n;
        }
        function post(ids) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.pathname, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + ids);
            location.reload();
        }
        function Mdelete(id, power) {
            if (power != 't') { alert('对不起，你没有删除收藏的权限！'); return; }
            if (confirm('确定要删除该收藏吗？')) post(id);
        }
        function BatchDelete(power) {
            if (power != 't') { alert('对不起，你没有删除收藏的权限！'); return; }
            var ids = '', boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ',';
            if (ids == '') { alert('请选择收藏！'); return; }
            if (confirm('确定要删除选中的收藏吗？')) post(ids);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 会员收藏</div>
    <div id="opzone"><a href="../Product/ShoppingCartList.aspx">购物车</a></div>
    <asp:GridView ID="dgTBCollectionInfo" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="dgTBCollectionInfo_RowDataBound" CssClass="tableframe">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="selectbox" value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="CollectionID" HeaderText="收藏商品" />
            <asp:BoundField DataField="CollectionName" HeaderText="会员" HtmlEncode="false" />
            <asp:BoundField DataField="CollectionDate" HeaderText="收藏时间" />
            <asp:BoundField DataField="ID" HeaderText="操作" HtmlEncode="false" />
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    <input type="button" value="删除选中" onclick="BatchDelete('<%= GetPowerStr("del") %>')" />
    </form>
</body>
</html>
