<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Comment_List" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>商品评论</title>
    <script src="../style/Select.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <asp:Label ID="lblTitle" runat="server" Text="商品评论" /></div>
    <div id="opzone"><a href="CommentForm_List.aspx">评论表单</a> <a href="Tag_List.aspx">商品标签</a></div>
    <asp:Repeater ID="Questionlists" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this, 'cbID')" /></th><th>标题</th><th>内容</th><th>商品</th><th>评论人</th><th>时间</th><th>状态</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("Cmt_ID") %>" /></td>
                    <td><%# Eval("Cmt_Title") %></td>
                    <td><%# Eval("Cmt_Content") %></td>
                    <td><%# pro_Name(Convert.ToInt32(Eval("Cmt_CommentedID"))) %></td>
                    <td><%# Eval("Cmt_UserName") %></td>
                    <td><%# Eval("Cmt_ContentTime") %></td>
                    <td><%# AuditingState(Convert.ToInt32(Eval("Cmt_AuditingState")), Convert.ToInt32(Eval("Cmt_ID"))) %></td>
                    <td><%# updateStr(Convert.ToString(Eval("Cmt_Title")), Convert.ToInt32(Eval("Cmt_ID"))) %>
                        <%# GetPowerStr("del") == "t" ? "<a href=\"?act=del&ID=" + Eval("Cmt_ID") + "\" onclick=\"return confirm('确定删除吗？')\">删除</a>" : "" %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <asp:GridView ID="GridView1" runat="server" OnRowDataBound="GridView1_RowDataBound" />
    选中的评论：<select name="op"><option value="yes">审核</option><option value="no">取消审核</option><%= GetPowerStr("del") == "t" ? "<option value=\"del\">删除</option>" : "" %></select>
    <asp:Button ID="btnOpreate" runat="server" Text="执行" OnClick="btnOpreate_Click" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
