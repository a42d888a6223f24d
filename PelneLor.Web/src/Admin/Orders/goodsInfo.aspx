<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.goodsInfo" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>发货记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 发货记录</div>
    <asp:Repeater ID="Repeater3" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>类型</th><th>日期</th><th>快递公司</th><th>快递单号</th><th>收货人</th><th>备注</th><th>录入人</th><th>录入时间</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Convert.ToInt32(Eval("ConsignmentType")) == 1 ? "退货" : "发货" %></td>
                    <td><%# Eval("ConsignmentDate") %></td>
                    <td><%# Eval("ExpressCompany") %></td>
                    <td><%# Eval("ExpressOddNumbers") %></td>
                    <td><%# Eval("ConsignmentPeople") %></td>
                    <td><%# Eval("Remark") %></td>
                    <td><%# Eval("NoteName") %></td>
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
