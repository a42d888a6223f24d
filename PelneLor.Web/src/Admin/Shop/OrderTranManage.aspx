<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.OrderTranManage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>订单转移</title>
    <script type="text/javascript">
        function setpage(i) {
            document.getElementById('pageIndex').value = i;
            document.getElementById('Event').value = 'page';
            document.forms[0].submit();
        }
        // 删除过户记录：本页接收 Option=del&ID=编号
        function itemDel(id) {
            if (!confirm('确定要删除此项记录吗?')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + id);
            alert(xhr.responseText);
            setpage(document.getElementById('pageIndex').value);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 订单转移</div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="没有过户记录">
        <Columns>
            <asp:HyperLinkField HeaderText="订单号" DataTextField="OrderID" DataNavigateUrlFields="OrderID" DataNavigateUrlFormatString="../Orders/orderInfo.aspx?OrderID={0}" />
            <asp:BoundField DataField="UserName" HeaderText="原会员" />
            <asp:BoundField DataField="TransferName" HeaderText="接收会员" />
            <asp:BoundField DataField="Poundage" HeaderText="手续费" />
            <asp:BoundField DataField="PoundagePaymentPerson" HeaderText="手续费支付者" />
            <asp:BoundField DataField="Remark" HeaderText="备注" />
            <asp:BoundField DataField="NoteName" HeaderText="录入人" />
            <asp:BoundField DataField="NoteDate" HeaderText="过户时间" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><a href="#" onclick="itemDel(<%# Eval("ID") %>);return false;">删除</a></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
