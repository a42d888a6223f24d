<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.MemberDetail" Title="会员信息" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 <a href="MemberAllList.aspx?UserType=0">会员列表</a> 》 会员信息</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>会员名：</td><td><asp:Label ID="lbUserName" runat="server" /></td><td>真实姓名：</td><td><asp:Label ID="lbTrueName" runat="server" /></td></tr>
        <tr><td>电子邮件：</td><td><asp:Label ID="lbEmail" runat="server" /></td><td>会员等级：</td><td><asp:Label ID="lbRank" runat="server" /></td></tr>
        <tr><td>资金余额：</td><td><asp:Label ID="lbCapital" runat="server" /></td><td>可用点券：</td><td><asp:Label ID="lbStamps" runat="server" /></td></tr>
        <tr><td>积分：</td><td><asp:Label ID="lbIntegral" runat="server" /></td><td>有效期至：</td><td><asp:Label ID="lbValidity" runat="server" /></td></tr>
        <tr><td>状态：</td><td colspan="3"><asp:Label ID="lbState" runat="server" /></td></tr>
    </table>
    <p>
        <a href="MemberModify.aspx?ID=<%= id %>">修改信息</a> |
        <a href="ExchangeBank.aspx?hydhid=<%= id %>">银行汇款</a> |
        <a href="Cashaward.aspx?hydhid=<%= id %>">奖励资金</a> |
        <a href="PayoutMoney.aspx?hydhid=<%= id %>">支出资金</a> |
        <a href="Exchangecoupon.aspx?hydhid=<%= id %>">兑换点券</a> |
        <a href="Exchangevalidity.aspx?hydhid=<%= id %>">兑换有效期</a> |
        <a href="PraisePointdg.aspx?hydhid=<%= id %>">奖励点券</a> |
        <a href="PraisePointjs.aspx?hydhid=<%= id %>">扣除点券</a> |
        <a href="AddTermdg.aspx?hydhid=<%= id %>">增加有效期</a> |
        <a href="AddTermjs.aspx?hydhid=<%= id %>">减少有效期</a> |
        <a href="../EmailManage/EmailManage.aspx?strId=<%= id %>">发送邮件</a>
    </p>
    <h4>资金记录</h4>
    <asp:Repeater ID="rpFunds" runat="server">
        <HeaderTemplate><table class="tableframe"><tr><td>日期</td><td>金额</td><td>收支</td><td>备注</td><td>经手人</td><td></td></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("NoteDate") %></td><td><%# Eval("AdsumMoney") %></td><td><%# Convert.ToString(Eval("incomeAndExpStatus")) == "1" ? "支出" : "收入" %></td><td><%# Eval("Remark") %></td><td><%# Eval("NoteName") %></td>
            <td><a href='FundsLook.aspx?Pro_ID=<%# Eval("UserID") %>&amp;Pro_IDi=<%# Eval("ID") %>'>查看</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <h4>点券与有效期记录</h4>
    <asp:Repeater ID="rpNotes" runat="server">
        <HeaderTemplate><table class="tableframe"><tr><td>日期</td><td>类型</td><td>数量</td><td>原因</td><td>经手人</td><td></td></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("NoteDate") %></td><td><%# Convert.ToString(Eval("NoteType")) == "2" ? "有效期(天)" : "点券" %></td><td><%# Convert.ToString(Eval("BuckleOrAdd")) == "1" ? "-" : "" %><%# Eval("TicketCount") %></td><td><%# Eval("Causation") %></td><td><%# Eval("NoteName") %></td>
            <td><%# Convert.ToString(Eval("NoteType")) == "2" ? "<a href='DetailLook.aspx?Pro_ID=" + Eval("UserID") + "&amp;Pro_IDi=" + Eval("ID") + "'>查看</a>" : "" %></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</asp:Content>
