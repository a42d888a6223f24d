<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.TemporarilyList" %>
<html>
<head id="Head1" runat="server">
    <title>暂存的商品</title>
    <script type="text/javascript">
        function setpage(n) { location.href = "TemporarilyList.aspx?Event=page&pageIndex=" + n; }
        function DelItem(userID, proID) {
            if (confirm('确定删除这件暂存的商品吗？'))
                PelneLor.Web.Membercenter.Dynamic.TemporarilyList.DelItem(userID, proID, function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>暂存的商品</h3>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="没有暂存的商品。">
            <Columns>
                <asp:TemplateField HeaderText="商品"><ItemTemplate><a href="../../ProductContent.aspx?ID=<%# Eval("ProductID_tm") %>" target="_blank"><%# HttpUtility.HtmlEncode(Eval("ProductName_tm")) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="价格" DataField="ProductPrice_tm" />
                <asp:BoundField HeaderText="积分" DataField="Itegral_tm" />
                <asp:BoundField HeaderText="数量" DataField="scalar_tm" />
                <asp:BoundField HeaderText="暂存时间" DataField="inDate_tm" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="#" onclick="DelItem(<%# Eval("UserID_tm") %>, <%# Eval("ProductID_tm") %>); return false;">删除</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <%= ps == null ? "" : ps.navStr %>
        <p><a href="../myPack.aspx">返回我的收藏</a></p>
    </form>
</body>
</html>
