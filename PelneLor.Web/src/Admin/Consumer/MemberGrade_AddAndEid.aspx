<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.MemberGrade_AddAndEid" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>会员等级</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 <a href="MemberRank_List.aspx">会员等级</a> 》 添加/修改</div>
    <table class="tableframe">
        <tr><td>等级名称：</td><td><asp:TextBox ID="tbGradeName" runat="server" />
            <asp:RequiredFieldValidator ID="rfvGradeName" runat="server" ControlToValidate="tbGradeName" ErrorMessage="请输入等级名称" /></td></tr>
        <tr><td>等级图标：</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
        <tr><td>折扣(%)：</td><td><asp:TextBox ID="tbSale" runat="server" />
            <asp:CompareValidator ID="cvSale" runat="server" ControlToValidate="tbSale" Operator="DataTypeCheck" Type="Double" ErrorMessage="折扣必须是数字" /></td></tr>
        <tr><td>积分下限：</td><td><asp:TextBox ID="tbIntegrallowerLimit" runat="server" />
            <asp:CompareValidator ID="cvLower" runat="server" ControlToValidate="tbIntegrallowerLimit" Operator="DataTypeCheck" Type="Double" ErrorMessage="积分下限必须是数字" /></td></tr>
        <tr><td>积分上限：</td><td><asp:TextBox ID="tbIntegralUpperLimit" runat="server" />
            <asp:CompareValidator ID="cvUpper" runat="server" ControlToValidate="tbIntegralUpperLimit" Operator="DataTypeCheck" Type="Double" ErrorMessage="积分上限必须是数字" /></td></tr>
        <tr><td>优先级：</td><td><asp:TextBox ID="tbPriority" runat="server" />
            <asp:CompareValidator ID="cvPriority" runat="server" ControlToValidate="tbPriority" Operator="DataTypeCheck" Type="Integer" ErrorMessage="优先级必须是整数" /></td></tr>
        <tr><td>权限：</td><td>
            <asp:CheckBox ID="cbMemberGroup" runat="server" Text="特殊会员组" />
            <asp:CheckBox ID="cbProContPrice" runat="server" Text="查看商品与文章价格" />
            <asp:CheckBox ID="cbArticle" runat="server" Text="发布文章" />
            <asp:CheckBox ID="cbProduct" runat="server" Text="发布商品" />
            <asp:CheckBox ID="cbArticleAuditing" runat="server" Text="文章免审核" />
            <asp:CheckBox ID="cbProductAuditing" runat="server" Text="商品免审核" /></td></tr>
        <tr><td>累计充值金额：</td><td><asp:TextBox ID="tbMaxMoney" runat="server" />
            <asp:CompareValidator ID="cvMaxMoney" runat="server" ControlToValidate="tbMaxMoney" Operator="DataTypeCheck" Type="Double" ErrorMessage="累计充值金额必须是数字" /></td></tr>
        <tr><td>升级金额：</td><td><asp:TextBox ID="tbRemoveMoney" runat="server" />
            <asp:CompareValidator ID="cvRemoveMoney" runat="server" ControlToValidate="tbRemoveMoney" Operator="DataTypeCheck" Type="Double" ErrorMessage="升级金额必须是数字" /></td></tr>
        <tr><td>自动升级：</td><td><asp:RadioButtonList ID="rbTheWther" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="Label1" runat="server" ForeColor="Red" /></td></tr>
    </table>
    </form>
</body>
</html>
