<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.WebsiteInstall.WebsitePro" Title="商品参数" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 <a href="Website.aspx">网站配置</a> 》 商品参数</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr><td>允许购买商品：</td><td><asp:RadioButtonList ID="gmsp" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>商品优惠类型：</td><td><asp:RadioButtonList ID="yhlx" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="-1" Selected="True">不限</asp:ListItem><asp:ListItem Value="0">折扣</asp:ListItem><asp:ListItem Value="1">减价</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>部分金额付款：</td><td><asp:RadioButtonList ID="bfje" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>优惠价功能：</td><td><asp:RadioButtonList ID="yhjgn" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0" Selected="True">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>生成缩略图：</td><td><asp:RadioButtonList ID="syt" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>图片加水印：</td><td><asp:RadioButtonList ID="tsyssy" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>缩略图加水印：</td><td><asp:RadioButtonList ID="tsyss" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>购买数量限制：</td><td><asp:TextBox ID="txtxz" runat="server" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtxz" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>收款方式：</td><td><asp:RadioButtonList ID="rblOrderMether" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">平台收款</asp:ListItem><asp:ListItem Value="0">店铺收款</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>每次数量设置：</td><td><asp:TextBox ID="txtsz" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtsz" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
        <tr><td>订单号前缀：</td><td><asp:TextBox ID="txtqz" runat="server" /></td></tr>
        <tr><td>联系电话：</td><td><asp:TextBox ID="txtdh" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtdh" ValidationExpression="[\d\-]*" ErrorMessage="电话格式不正确" /></td></tr>
        <tr><td>邮政编码：</td><td><asp:TextBox ID="txtbm" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtbm" ValidationExpression="\d{6}" ErrorMessage="邮编为6位数字" /></td></tr>
        <tr><td>所在地：</td><td><asp:TextBox ID="txtszd" runat="server" /></td></tr>
        <tr><td>网址：</td><td><asp:TextBox ID="txtwz" runat="server" Width="300" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
