<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.SelProduct" %>
<%@ Register TagPrefix="uc1" TagName="ProductCategories" Src="../Control/ProductCategories.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>选择商品</title>
    <script type="text/javascript">
        // hands the chosen product to the picker fields of the opening page
        function pick(id, name) {
            var code = window.opener.document.getElementById("<%= jgbh ?? Request.Params["tchid"] %>");
            code.value = id;
            window.opener.document.getElementById("<%= jgxm ?? Request.Params["tchname"] %>").value = name;
            if (code.onchange) code.onchange();
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    分类：<uc1:ProductCategories ID="ProductCategories1" runat="server" />
    关键字：<input type="text" name="gjz" value="<%= Server.HtmlEncode(gjz) %>" />
    <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
    <table border="1" cellspacing="0">
        <tr><th>编号</th><th>商品名称</th><th>商城价</th></tr>
<%
    string where = "[t0].Pro_Audit<>3";
    if (bm != 0) where += " and [t0].Pro_CID='" + bm + "'";
    if (!string.IsNullOrEmpty(gjz)) where += " and [t0].Pro_Name like '%" + gjz.Replace("'", "''") + "%'";
    int records, pages;
    System.Data.DataTable products = new PelneLor.BLL.Product().GetPages("[t0].Pro_ID,[t0].Pro_Name,[t0].Pro_ShopPrice", "[PelneLor_Product] AS [t0]", page2, 20, out records, out pages, where, "");
    foreach (System.Data.DataRow row in products.Rows) {
        string name = Convert.ToString(row["Pro_Name"]);
%>
        <tr><td><%= row["Pro_ID"] %></td><td><a href="javascript:void(0)" onclick="pick('<%= row["Pro_ID"] %>', '<%= HttpUtility.JavaScriptStringEncode(name) %>')"><%= Server.HtmlEncode(name) %></a></td><td><%= row["Pro_ShopPrice"] %></td></tr>
<%  } %>
    </table>
<%  for (int p = 1; p <= pages; p++) { %>
    <a href="?type=<%= Server.UrlEncode(type) %>&amp;tchid=<%= Server.UrlEncode(jgbh ?? Request.Params["tchid"]) %>&amp;tchname=<%= Server.UrlEncode(jgxm ?? Request.Params["tchname"]) %>&amp;gjz=<%= Server.UrlEncode(gjz) %>&amp;page=<%= p %>"><%= p == page2 ? "[" + p + "]" : p.ToString() %></a>
<%  } %>
    </form>
</body>
</html>
