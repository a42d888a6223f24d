<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ProProperty" %>
<%@ Register TagPrefix="uc1" TagName="ProductCategoriesList" Src="Control/ProductCategoriesList.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>扩展属性</title>
    <script src="../style/Select.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <a href="ProProperty_list.aspx">扩展属性</a> 》 <asp:Label ID="lblTitle" runat="server" Text="添加商品扩展属性" /></div>
    <h3><asp:Label ID="Label1" runat="server" Text="添加商品扩展属性" /></h3>
    <table>
        <tr><td>属性名称：</td><td><asp:TextBox ID="txtProP_Filed" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtProP_Filed" ErrorMessage="请输入属性名称" /></td></tr>
        <tr><td>所属分类：</td><td><asp:TextBox ID="tbProductClass" runat="server" ReadOnly="true" Width="300" /><asp:HiddenField ID="ClassID" runat="server" />
            <span id="showClassTF" runat="server"><br /><uc1:ProductCategoriesList ID="ProductCategoriesList1" runat="server" /></span>
            <script type="text/javascript">bindClassList("ProductCategories", "ClassID");</script></td></tr>
        <tr><td>类型：</td><td><select name="ddlProType">
            <option value="1" <%= ProP_Type == "1" ? "selected" : "" %>>从下拉列表中选择</option>
            <option value="2" <%= ProP_Type == "2" ? "selected" : "" %>>单选</option>
            <option value="3" <%= ProP_Type == "3" ? "selected" : "" %>>多选</option>
            <option value="4" <%= ProP_Type == "4" ? "selected" : "" %>>单行文本</option>
            <option value="5" <%= ProP_Type == "5" ? "selected" : "" %>>多行文本</option>
        </select></td></tr>
        <tr><td>可选值：</td><td><asp:TextBox ID="txtProP_Value" runat="server" TextMode="MultiLine" Rows="5" /> 每行一个值（文本类型不用填）</td></tr>
        <tr><td>必填：</td><td><asp:RadioButtonList ID="rblProP_Term" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="txtProP_Order" runat="server" Text="0" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtProP_Order" ValidationExpression="\d+" ErrorMessage="排序为整数" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添 加" OnClick="btnAdd_Click" /><asp:CheckBoxList ID="cbControl" runat="server" Visible="false" /></td></tr>
    </table>
    </form>
</body>
</html>
