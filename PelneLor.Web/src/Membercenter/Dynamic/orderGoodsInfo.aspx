<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.GoodsInfo" %>
<html>
<head><title>发货记录</title></head>
<body>
    <form id="form1" runat="server">
        <h3>订单 <%: orderId %> 的发货记录</h3>
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><th>类型</th><th>发货日期</th><th>快递公司</th><th>快递单号</th><th>收货人</th><th>会员</th><th>备注</th></tr>
            <asp:Repeater ID="Repeater3" runat="server">
                <ItemTemplate>
                    <tr><td><%# Convert.ToInt32(Eval("ConsignmentType")) == 1 ? "退货" : "发货" %></td><td><%# Eval("ConsignmentDate") %></td><td><%# Eval("ExpressCompany") %></td><td><%# Eval("ExpressOddNumbers") %></td><td><%# Eval("ConsignmentPeople") %></td><td><%# Eval("UserName") %></td><td><%# Eval("Remark") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p><a href="myOrderInfo.aspx?OrderID=<%: orderId %>">返回订单</a></p>
    </form>
</body>
</html>
