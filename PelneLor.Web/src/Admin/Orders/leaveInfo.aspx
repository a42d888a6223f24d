<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.leaveInfo" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>订单留言</title>
    <script type="text/javascript">
        // 删除一条留言（AjaxPro）
        function DeliverDel(id) {
            if (!confirm('确定要删除此项记录吗?')) return;
            PelneLor.Web.Admin.Orders.leaveInfo.ItemDel(id, function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 订单 <%= orderId %> 的留言（共 <%= dataNum %> 条）</div>
    <asp:Repeater ID="Repeater2" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>留言</th><th>时间</th><th>来源</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("Content") %></td>
                    <td><%# Eval("CreateDate") %></td>
                    <td><%# LeaveStatu(Eval("State")) %></td>
                    <td><%# ControlSet(Eval("OrderID"), Eval("ID"), Eval("State")) %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <p><a href="orderInfo.aspx?OrderID=<%= orderId %>">返回订单信息</a></p>
    </form>
</body>
</html>
