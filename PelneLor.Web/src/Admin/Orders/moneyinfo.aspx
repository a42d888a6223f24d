<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.moneyInfo" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>收款记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 收款记录</div>
    <h4>银行汇款</h4>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>会员</th><th>金额</th><th>币种</th><th>日期</th><th>备注</th><th>方式</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("userName") %></td>
                    <td><%# Eval("showMoney") %></td>
                    <td><%# Eval("moneytype") %></td>
                    <td><%# Eval("showDate") %></td>
                    <td><%# Eval("remark") %></td>
                    <td><%# Eval("payMent") %></td>
                    <td><a href="lookMoneyInfo.aspx?type=remi&amp;id=<%# Eval("ID") %>">详细</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <h4>预付款</h4>
    <asp:Repeater ID="Repeater2" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>会员</th><th>金额</th><th>币种</th><th>日期</th><th>备注</th><th>方式</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("userName") %></td>
                    <td><%# Eval("showMoney") %></td>
                    <td><%# Eval("moneytype") %></td>
                    <td><%# Eval("showDate") %></td>
                    <td><%# Eval("remark") %></td>
                    <td><%# Eval("payMent") %></td>
                    <td><a href="lookMoneyInfo.aspx?type=prep&amp;id=<%# Eval("ID") %>">详细</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <h4>现金收款</h4>
    <asp:Repeater ID="Repeater3" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>会员</th><th>金额</th><th>币种</th><th>日期</th><th>备注</th><th>方式</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("userName") %></td>
                    <td><%# Eval("showMoney") %></td>
                    <td><%# Eval("moneytype") %></td>
                    <td><%# Eval("showDate") %></td>
                    <td><%# Eval("remark") %></td>
                    <td><%# Eval("payMent") %></td>
                    <td><a href="lookMoneyInfo.aspx?type=paym&amp;id=<%# Eval("ID") %>">详细</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <p><a href="orderInfo.aspx?OrderID=<%= orderID %>">返回订单信息</a></p>
    </form>
</body>
</html>
