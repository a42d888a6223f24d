<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.InvoiManage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>发票</title>
    <script type="text/javascript">
        function setpage(i) {
            document.getElementById('pageIndex').value = i;
            document.getElementById('Event').value = 'page';
            document.forms[0].submit();
        }
        // 删除一张发票（AjaxPro）
        function itemDel(id) {
            if (!confirm('确定要删除此项记录吗?')) return;
            PelneLor.Web.Admin.Shop.InvoiManage.ItemDel(id, function (res) { setpage(document.getElementById('pageIndex').value); });
        }
        function selectAll(box) {
            var inputs = document.getElementsByTagName('input');
            for (var i = 0; i < inputs.length; i++)
                if (inputs[i].type == 'checkbox' && inputs[i].id.indexOf('chkItem') >= 0) inputs[i].checked = box.checked;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 发票</div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false"
        DataKeyNames="ID" EmptyDataText="没有发票">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><input type="checkbox" onclick="selectAll(this)" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:HyperLinkField HeaderText="订单号" DataTextField="OrderID" DataNavigateUrlFields="OrderID" DataNavigateUrlFormatString="invoInfo.aspx?OrderID={0}" />
            <asp:TemplateField HeaderText="会员"><ItemTemplate><%# Eval("UserName") %> <%# getUserReal(Eval("UserName")) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="InvoiceType" HeaderText="发票类型" />
            <asp:BoundField DataField="InvoiceNumber" HeaderText="发票号码" />
            <asp:BoundField DataField="InvoiceRise" HeaderText="发票抬头" />
            <asp:BoundField DataField="InvoiceMoney" HeaderText="金额" />
            <asp:BoundField DataField="InvoiceDate" HeaderText="开票日期" />
            <asp:BoundField DataField="InvoiceName" HeaderText="开票人" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><a href="#" onclick="itemDel(<%# Eval("ID") %>);return false;" powerdel="<%# GetPowerStr("del") %>">删除</a></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    <p><% if (GetPowerStr("del") == "t") { %><asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" OnClientClick="return confirm('确定要删除选中的发票吗?');" /><% } %></p>
    </form>
</body>
</html>
