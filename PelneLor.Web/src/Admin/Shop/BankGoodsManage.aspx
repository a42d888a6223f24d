<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.BankGoodsManage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>发货/退货单据</title>
    <script type="text/javascript">
        function setpage(i) {
            document.getElementById('pageIndex').value = i;
            document.getElementById('Event').value = 'page';
            document.forms[0].submit();
        }
        // 删除一条单据（AjaxPro）
        function itemDel(id) {
            if (!confirm('确定要删除此项记录吗?')) return;
            PelneLor.Web.Admin.Shop.BankGoodsManage.ItemDel(id, function (res) { setpage(document.getElementById('pageIndex').value); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 发货/退货单据</div>
    <p>
        <asp:Button ID="Button3" runat="server" Text="发货单" OnClick="Button3_Click" />
        <asp:Button ID="Button2" runat="server" Text="退货单" OnClick="Button2_Click" />
    </p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="没有单据">
        <Columns>
            <asp:HyperLinkField HeaderText="订单号" DataTextField="OrderID" DataNavigateUrlFields="OrderID" DataNavigateUrlFormatString="../Orders/orderInfo.aspx?OrderID={0}" />
            <asp:TemplateField HeaderText="会员"><ItemTemplate><%# Eval("UserName") %> <%# getUserReal(Eval("UserName")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="退货"><ItemTemplate><%# changeStatu(Eval("ConsignmentType")) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="ConsignmentDate" HeaderText="日期" />
            <asp:BoundField DataField="ExpressCompany" HeaderText="快递公司" />
            <asp:BoundField DataField="ExpressOddNumbers" HeaderText="快递单号" />
            <asp:BoundField DataField="Remark" HeaderText="备注" />
            <asp:BoundField DataField="NoteName" HeaderText="录入人" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><a href="#" onclick="itemDel(<%# Eval("ID") %>);return false;">删除</a></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
