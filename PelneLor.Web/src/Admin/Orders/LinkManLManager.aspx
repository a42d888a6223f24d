<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.LinkManLManager" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>收货地址</title>
    <script type="text/javascript">
        // 翻页：PageSet.navStr 写出 Event 与 pageIndex 两个隐藏域
        function setpage(i) {
            document.getElementById('pageIndex').value = i;
            document.getElementById('Event').value = 'page';
            document.forms[0].submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 收货地址</div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false"
        OnRowDataBound="dgTBOrderInfo_RowDataBound" EmptyDataText="没有订单">
        <Columns>
            <asp:BoundField DataField="OrderId" HeaderText="订单号" />
            <asp:TemplateField HeaderText="姓名" />
            <asp:TemplateField HeaderText="会员" />
            <asp:BoundField DataField="ConsigneeRealName" HeaderText="收货人" />
            <asp:BoundField DataField="ConsigneeAddress" HeaderText="地址" />
            <asp:BoundField DataField="ConsigneeZip" HeaderText="邮编" />
            <asp:BoundField DataField="ConsigneeTel" HeaderText="电话" />
            <asp:HyperLinkField Text="修改" DataNavigateUrlFields="OrderId" DataNavigateUrlFormatString="LinkManModfy.aspx?OrderID={0}" />
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
