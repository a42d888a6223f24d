<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_QueHuoMange" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>缺货店铺登记</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 缺货店铺登记</div>
    <div id="opzone"><a href="outStock_List.aspx">缺货登记</a></div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="GridView1_PageIndexChanging" EmptyDataText="暂无缺货店铺登记">
        <Columns>
            <asp:BoundField DataField="Qshop_Shopname" HeaderText="店铺" />
            <asp:TemplateField HeaderText="商品分类"><ItemTemplate><%# Leixing(Convert.ToString(Eval("Qshop_Type"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Qshop_Username" HeaderText="登记人" />
            <asp:BoundField DataField="Qshop_Tel" HeaderText="电话" />
            <asp:BoundField DataField="Qshop_Email" HeaderText="电子邮件" />
            <asp:BoundField DataField="Qshop_Beizu" HeaderText="备注" />
            <asp:BoundField DataField="Qshop_Tiem" HeaderText="登记时间" />
            <asp:TemplateField HeaderText="审核">
                <ItemTemplate><a href="?isshen=<%# Eval("Qshop_isShenHe") %>&Qshop_ID=<%# Eval("Qshop_ID") %>"><%# shehe(Convert.ToString(Eval("Qshop_isShenHe"))) %></a></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><a href="?delid=<%# Eval("Qshop_ID") %>" onclick="return confirm('确定删除吗？')">删除</a></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
