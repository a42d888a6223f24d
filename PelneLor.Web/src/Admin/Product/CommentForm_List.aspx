<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.CommentForm_List" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>评论表单</title>
    <script src="../style/Select.js" type="text/javascript"></script>
    <script type="text/javascript">
        function del(id) {
            if (!confirm('确定删除该表单项吗？')) return;
            PelneLor.Web.Admin.Product.CommentForm_List.PropertyDel(id, function (res) {
                if (res.value == "false") alert("对不起，你没有删除评论表单的权限！"); else location.reload();
            });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <asp:Label ID="lblTitle" runat="server" Text="评论表单" /></div>
    <div id="opzone"><a href="CommentForm.aspx">添加表单项</a> <a href="Comment_List.aspx">商品评论</a></div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" EmptyDataText="暂无评论表单项">
        <Columns>
            <asp:BoundField DataField="CF_Name" HeaderText="名称" />
            <asp:TemplateField HeaderText="类型"><ItemTemplate><%# ProP_Type(Convert.ToString(Eval("CF_Type"))) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="可选值"><ItemTemplate><%# ProP_Value(Convert.ToString(Eval("CF_Value"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="CF_Order" HeaderText="排序" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><a href="CommentForm.aspx?CF_ID=<%# Eval("CF_ID") %>">修改</a> <a href="javascript:del(<%# Eval("CF_ID") %>)">删除</a></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps.navStr %>
    </form>
</body>
</html>
