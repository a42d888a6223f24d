<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Categories_fl" %>
<%@ Register TagPrefix="uc1" TagName="ProductCategories" Src="../Control/ProductCategories.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>首页分类导航</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <a href="Pro_Categories_List.aspx">商品分类</a> 》 <asp:Label ID="ProductCategires" runat="server" Text="首页分类导航" /></div>
    <h3><asp:Label ID="Label2" runat="server" Text="首页最多显示12个分类导航" /></h3>
    <table>
        <tr><td>分类：</td><td><uc1:ProductCategories ID="ProductCategories" runat="server" /></td></tr>
        <tr><td>首页显示：</td><td><asp:RadioButtonList ID="szsz" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="TextBox1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入排序" Display="Dynamic" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox1" Operator="DataTypeCheck" Type="Integer" ErrorMessage="排序为整数" Display="Dynamic" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="id" OnRowDeleting="GridView1_RowDeleting">
        <Columns>
            <asp:BoundField DataField="name" HeaderText="分类" />
            <asp:BoundField DataField="px" HeaderText="排序" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><a href="?YX_ID=<%# Eval("id") %>">修改</a>
                    <asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" CausesValidation="false" Text="删除" OnClientClick="return confirm('确定从首页导航中删除吗？')" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
