<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.HailFellowLinkList" %>
<html>
<head id="Head1" runat="server">
    <title>我的友情链接</title>
    <script type="text/javascript">
        function setpage(n) { location.href = "HailFellowLinkList.aspx?Event=page&pageIndex=" + n; }
        function Mdelete(id, power) {
            if (power != 't') { alert('对不起，你没有删除友情链接的权限！'); return; }
            if (confirm('确定要删除这个友情链接吗？'))
                PelneLor.Web.Membercenter.HailFellowLinkList.BetchCardDel(id + '', function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>我的友情链接</h3>
        <p><a href="HailFellowLink.aspx">申请友情链接</a></p>
        <asp:GridView ID="dgTBHailFellowLink" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" OnRowDataBound="dgTBHailFellowLink_RowDataBound" EmptyDataText="您还没有申请友情链接。">
            <Columns>
                <asp:BoundField HeaderText="网站名称" DataField="SiteName" />
                <asp:BoundField HeaderText="网址" DataField="SiteUrl" />
                <asp:BoundField HeaderText="排序" DataField="SiteLevel" />
                <asp:BoundField HeaderText="点击数" DataField="SiteOnClick" />
                <asp:TemplateField HeaderText="状态" />
                <asp:TemplateField HeaderText="操作" />
            </Columns>
        </asp:GridView>
        <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
