<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.Rmcx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>热门搜索</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 热门搜索关键字（首页最多显示 8 个）</div>
    <h4><asp:Label ID="Label2" runat="server" Text="添加 / 修改关键字" /></h4>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>关键字：</td><td><asp:TextBox ID="TextBox2" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写关键字" Display="Dynamic" />
            <asp:TextBox ID="TextBox3" runat="server" style="display:none" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="TextBox1" runat="server" Width="60" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写排序" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="^\d+$" ErrorMessage="排序须为数字" Display="Dynamic" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="id" EmptyDataText="还没有关键字" OnRowDeleting="GridView1_RowDeleting" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
        <Columns>
            <asp:BoundField DataField="name" HeaderText="关键字" />
            <asp:BoundField DataField="px" HeaderText="排序" />
            <asp:HyperLinkField Text="修改" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Rmcx.aspx?YX_ID={0}" />
            <asp:CommandField ShowDeleteButton="true" DeleteText="删除" CausesValidation="false" />
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
