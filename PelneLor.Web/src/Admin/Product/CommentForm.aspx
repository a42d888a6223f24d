<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.CommentForm" %>
<%@ Register TagPrefix="uc1" TagName="ProductCategoriesList" Src="Control/ProductCategoriesList.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>评论表单</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <a href="CommentForm_List.aspx">评论表单</a> 》 <asp:Label ID="lblTitle" runat="server" Text="添加商品评论表单" /></div>
    <h3><asp:Label ID="Label1" runat="server" Text="添加商品评论表单" /></h3>
    <table>
        <tr><td>名称：</td><td><asp:TextBox ID="txtProP_Filed" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtProP_Filed" ErrorMessage="请输入名称" /></td></tr>
        <tr><td>适用分类：</td><td><uc1:ProductCategoriesList ID="ProductCategoriesList1" runat="server" /><br />
            <input type="checkbox" id="cbProClass" name="cbProClass" value="1" <%= Pro_ID == "0" && Request.QueryString["CF_ID"] == null ? "checked" : "" %> />所有分类</td></tr>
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
        <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添 加" OnClick="btnAdd_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
