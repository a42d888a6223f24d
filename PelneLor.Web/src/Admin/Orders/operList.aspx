<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.operList" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>订单操作记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 订单操作记录：<%= orderId %> <%= userName %> <%= customName %></div>
    <h4>资金记录</h4>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>日期</th><th>金额</th><th>收支</th><th>点券</th><th>银行</th><th>备注</th><th>通知方式</th><th>录入人</th><th>录入时间</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("AdsumMoneyDate") %></td>
                    <td><%# Eval("AdsumMoney") %></td>
                    <td><%# Convert.ToString(Eval("incomeAndExpStatus")) == "1" ? "支出" : "收入" %></td>
                    <td><%# Eval("PresentTicket") %></td>
                    <td><%# Eval("RemitJoinBank") %></td>
                    <td><%# Eval("Remark") %></td>
                    <td><%# Eval("InformMode") %></td>
                    <td><%# Eval("NoteName") %></td>
                    <td><%# Eval("NoteDate") %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <h4>发票记录</h4>
    <asp:Repeater ID="Repeater2" runat="server">
        <ItemTemplate><div><%# Eval("InvoiceNumber") %> <%# Eval("InvoiceType") %> <%# Eval("InvoiceMoney") %> <%# Eval("InvoiceDate") %></div></ItemTemplate>
    </asp:Repeater>
    <h4>发货记录</h4>
    <asp:Repeater ID="Repeater3" runat="server">
        <ItemTemplate><div><%# Eval("ConsignmentDate") %> <%# Eval("ExpressCompany") %> <%# Eval("ExpressOddNumbers") %></div></ItemTemplate>
    </asp:Repeater>
    <h4>过户记录</h4>
    <asp:Repeater ID="Repeater4" runat="server">
        <ItemTemplate><div><%# Eval("UserName") %> → <%# Eval("TransferName") %> <%# Eval("NoteDate") %></div></ItemTemplate>
    </asp:Repeater>
    <p><a href="orderInfo.aspx?OrderID=<%= orderId %>">返回订单信息</a></p>
    </form>
</body>
</html>
