<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.draft" %>
<html>
<head id="Head1" runat="server">
    <title>信箱列表</title>
    <script type="text/javascript">
        function setpage(n) {
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, '').replace(/^&/, '');
            location.search = (q ? q.replace(/^\??/, '?') + '&' : '?') + 'Event=page&pageIndex=' + n;
        }
        function Mdelete(id) {
            if (confirm('确定要彻底删除这条短消息吗？'))
                PelneLor.Web.Membercenter.draft.GiftDel(id, function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="Labbq" runat="server" Text="草稿箱" /></h3>
        <p>
            <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0">本页查询</asp:ListItem><asp:ListItem Value="1">信箱查询</asp:ListItem></asp:DropDownList>
            <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">标题</asp:ListItem><asp:ListItem Value="1">内容</asp:ListItem></asp:DropDownList>
            <asp:TextBox ID="txttj" runat="server" />
            <asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" />
        </p>
        <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" DataKeyNames="NM_ID" EmptyDataText="没有短消息。">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="短消息主题"><ItemTemplate><a href="MessageLook.aspx?xxid=<%# Eval("NM_ID") %>"><%# HttpUtility.HtmlEncode(Eval("NM_Headline")) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="发件人" DataField="NM_Addresser" />
                <asp:BoundField HeaderText="收件人" DataField="NM_Consignee" />
                <asp:BoundField HeaderText="日期" DataField="NM_SendoutTime" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="#" onclick="Mdelete(<%# Eval("NM_ID") %>); return false;">删除</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <%= ps == null ? "" : ps.navStr %>
        <asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" />
    </form>
</body>
</html>
