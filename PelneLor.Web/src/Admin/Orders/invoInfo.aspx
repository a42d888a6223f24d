<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.invoInfo" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>发票记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 发票记录</div>
    <asp:Repeater ID="Repeater2" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>发票号码</th><th>发票类型</th><th>发票抬头</th><th>发票金额</th><th>开票日期</th><th>开票人</th><th>发票内容</th><th>录入时间</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("InvoiceNumber") %></td>
                    <td><%# Eval("InvoiceType") %></td>
                    <td><%# Eval("InvoiceRise") %></td>
                    <td><%# Eval("InvoiceMoney") %></td>
                    <td><%# Eval("InvoiceDate") %></td>
                    <td><%# Eval("InvoiceName") %></td>
                    <td><%# Eval("InvoiceContent") %></td>
                    <td><%# Eval("NoteDate") %></td>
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
