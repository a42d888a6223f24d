<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.MoneyInfo" %>
<html>
<head><title>付款记录</title></head>
<body>
    <form id="form1" runat="server">
        <h3>订单 <%: orderID %> 的付款记录</h3>
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><th>方式</th><th>付款人</th><th>金额</th><th>币种</th><th>日期</th><th>备注</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("payMent") %></td><td><%# Eval("userName") %></td><td><%# Eval("showMoney") %></td><td><%# Eval("moneytype") %></td><td><%# Eval("showDate") %></td><td><%# Eval("remark") %></td><td><a href="LookMoneyInfo.aspx?type=remi&amp;id=<%# Eval("ID") %>">查看</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <asp:Repeater ID="Repeater2" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("payMent") %></td><td><%# Eval("userName") %></td><td><%# Eval("showMoney") %></td><td><%# Eval("moneytype") %></td><td><%# Eval("showDate") %></td><td><%# Eval("remark") %></td><td><a href="LookMoneyInfo.aspx?type=prep&amp;id=<%# Eval("ID") %>">查看</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <asp:Repeater ID="Repeater3" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("payMent") %></td><td><%# Eval("userName") %></td><td><%# Eval("showMoney") %></td><td><%# Eval("moneytype") %></td><td><%# Eval("showDate") %></td><td><%# Eval("remark") %></td><td><a href="LookMoneyInfo.aspx?type=paym&amp;id=<%# Eval("ID") %>">查看</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p><a href="javascript:history.go(-1)">返回订单</a></p>
    </form>
</body>
</html>
