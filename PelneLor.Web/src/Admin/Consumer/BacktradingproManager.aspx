<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.BacktradingproManager" Title="处理退换货" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 <a href="backtradingpro.aspx">退换货</a> 》 处理</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:FormView ID="FormView1" runat="server">
        <ItemTemplate>
            <table class="tableframe">
                <tr><td>类型：</td><td><%# Convert.ToString(Eval("btType")) == "1" ? "退商品" : "换商品" %></td><td>订单号：</td><td><%# Eval("orderid") %></td></tr>
                <tr><td>申请人：</td><td><%# Eval("name") %></td><td>地址：</td><td><%# Eval("address") %></td></tr>
                <tr><td>电话：</td><td><%# Eval("phone") %></td><td>手机：</td><td><%# Eval("mobilephone") %></td></tr>
                <tr><td>商品：</td><td><%# Eval("proname") %></td><td>批号：</td><td><%# Eval("probatchnumber") %></td></tr>
                <tr><td>规格：</td><td><%# Eval("prospec") %></td><td>单位：</td><td><%# Eval("prounit") %></td></tr>
                <tr><td>数量：</td><td><%# Eval("procount") %></td><td>单价：</td><td><%# Eval("proprice") %></td></tr>
                <tr><td>说明：</td><td colspan="3"><%# Eval("btinfo") %></td></tr>
                <tr><td>申请时间：</td><td colspan="3"><%# Eval("addtime") %></td></tr>
            </table>
        </ItemTemplate>
    </asp:FormView>
    <p>当前状态：<asp:Label ID="stateInfo" runat="server" /></p>
    <asp:Button ID="Button1" runat="server" Text="审核通过" Enabled="false" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="退货换货增减金额" Enabled="false" OnClick="Button2_Click" />
    <asp:Button ID="Button3" runat="server" Text="查收货物" Enabled="false" OnClick="Button3_Click" />
    <asp:Button ID="Button4" runat="server" Text="完成" Enabled="false" OnClick="Button4_Click" />
    <asp:Button ID="Button5" runat="server" Text="删除" Enabled="false" OnClick="Button5_Click" />
</asp:Content>
