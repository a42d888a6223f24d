<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.tranInfo" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>过户记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 过户记录</div>
    <asp:Repeater ID="Repeater4" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>原会员</th><th>接收会员</th><th>手续费</th><th>手续费支付者</th><th>备注</th><th>录入人</th><th>录入时间</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("UserName") %></td>
                    <td><%# Eval("TransferName") %></td>
                    <td><%# Eval("Poundage") %></td>
                    <td><%# Eval("PoundagePaymentPerson") %></td>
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
