<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.ShopThemes.ThemesOperation" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>店铺风格</title>
    <script type="text/javascript">
        // 文件夹名称：字母、数字或下划线（建在 Skins/ShopThemes 下）
        function CheckTDec(source, args) { args.IsValid = /^\w+$/.test(args.Value); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 店铺管理 》 <a href="Themes.aspx">店铺风格</a> 》 添加/修改风格</div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>风格名称：</td><td><asp:TextBox ID="txtTName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtTName" ErrorMessage="请填写风格名称" Display="Dynamic" /></td></tr>
        <tr><td>风格说明：</td><td><asp:TextBox ID="txtTInfo" runat="server" TextMode="MultiLine" Rows="3" Columns="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTInfo" ErrorMessage="请填写风格说明" Display="Dynamic" /></td></tr>
        <tr><td>文件夹名称：</td><td><asp:TextBox ID="txtTDec" runat="server" />
            <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtTDec" ValidateEmptyText="true" ClientValidationFunction="CheckTDec" ErrorMessage="文件夹名称为字母、数字或下划线" Display="Dynamic" /></td></tr>
        <tr><td>状态：</td><td><asp:RadioButtonList ID="rbtTState" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">使用</asp:ListItem>
                <asp:ListItem Value="0">不使用</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
