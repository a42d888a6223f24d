<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.invoInfo" Title="发票记录" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 订单 <%= orderId %> 的发票</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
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
    <p><a href="InvoiManage.aspx">返回发票列表</a> <a href="../Orders/orderInfo.aspx?OrderID=<%= orderId %>">订单信息</a></p>
</asp:Content>
