<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.InvoiceManagelist" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>发票类型</title>
    <script type="text/javascript">
        function setpage(i) { location.href = "?Event=page&pageIndex=" + i; }
        function del(id) {
            if (confirm("确定删除该发票类型吗？")) PelneLor.Web.Admin.Product.InvoiceManagelist.GiftDel(id, function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 发票类型</div>
    <div id="opzone"><a href="invoicemanage.aspx">添加发票类型</a></div>
    <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" DataKeyNames="IM_ID" AllowPaging="true" EmptyDataText="暂无发票类型">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="IM_Type" HeaderText="发票类型" />
            <asp:BoundField DataField="IM_Tax" HeaderText="税率" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="invoicemanage.aspx?Pro_ID=<%# Eval("IM_ID") %>">修改</a>
                    <a href="javascript:void(0)" onclick="del(<%# Eval("IM_ID") %>)">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" OnClientClick="return confirm('确定删除选中的发票类型吗？')" />
    <%= ps.navStr %>
    </form>
</body>
</html>
