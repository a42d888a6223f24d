<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Shop.DeliverAdd" Title="配送方式" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 配送管理 》 <a href="DeliverList.aspx">配送方式</a> 》 编辑配送方式</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr><td>配送方式名称：</td><td><asp:TextBox ID="DeliverName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="DeliverName" ErrorMessage="请输入配送方式名称" /></td></tr>
        <tr><td>首重费用：</td><td><asp:TextBox ID="PromName0" runat="server" /> 元
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="PromName0" ErrorMessage="请输入首重费用" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="PromName0" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="请输入数字" Display="Dynamic" /></td></tr>
        <tr><td>首重：</td><td><asp:TextBox ID="PromName1" runat="server" /> 千克
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="PromName1" ErrorMessage="请输入首重" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="PromName1" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="请输入数字" Display="Dynamic" /></td></tr>
        <tr><td>续重费用：</td><td><asp:TextBox ID="PromName2" runat="server" /> 元
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="PromName2" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="请输入数字" /></td></tr>
        <tr><td>续重：</td><td><asp:TextBox ID="PromName3" runat="server" /> 千克
            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="PromName3" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="请输入数字" /></td></tr>
        <tr><td>重量区间价格：</td><td>
            <asp:TextBox ID="weight1" runat="server" Width="60" /> 至 <asp:TextBox ID="weight2" runat="server" Width="60" /> 克：<asp:TextBox ID="price1" runat="server" Width="60" /> 元<br />
            <asp:TextBox ID="weight3" runat="server" Width="60" /> 至 <asp:TextBox ID="weight4" runat="server" Width="60" /> 克：<asp:TextBox ID="price3" runat="server" Width="60" /> 元<br />
            <asp:TextBox ID="weight5" runat="server" Width="60" /> 至 <asp:TextBox ID="weight6" runat="server" Width="60" /> 克：<asp:TextBox ID="price5" runat="server" Width="60" /> 元<br />
            <asp:TextBox ID="weight7" runat="server" Width="60" /> 至 <asp:TextBox ID="weight8" runat="server" Width="60" /> 克：<asp:TextBox ID="price7" runat="server" Width="60" /> 元</td></tr>
        <tr><td>选项：</td><td><asp:CheckBox ID="CheckBox1" runat="server" Text="支持货到付款" /> <asp:CheckBox ID="CheckBox2" runat="server" Text="特殊配送" /> <asp:CheckBox ID="CheckBox3" runat="server" Text="启用" /></td></tr>
        <tr><td>描述：</td><td><asp:TextBox ID="TextBox9" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
