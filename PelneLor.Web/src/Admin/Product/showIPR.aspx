<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.showIPR" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>团购报名</title>
    <script type="text/javascript">
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 <a href="Pro_IntePurchaseList.aspx">团购商品</a> 》 <asp:Label ID="lblTitle" runat="server" Text="团购报名" /></div>
    <div id="opzone">团购商品：<%= pro_Name(proID) %></div>
    <asp:Repeater ID="Questionlists" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this)" /></th><th>姓名</th><th>手机</th><th>电话</th><th>留言</th><th>报名时间</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("IPR_ID") %>" /></td>
                    <td><%# Eval("IPR_UserName") %></td>
                    <td><%# Eval("IPR_Mobile") %></td>
                    <td><%# Eval("IPR_Phone") %></td>
                    <td><%# Eval("IPR_Content") %></td>
                    <td><%# Eval("IPR_Time") %></td>
                    <td><a href="?act=del&amp;IPR_ID=<%# Eval("IPR_ID") %>&amp;proID=<%# Eval("Pro_ID") %>" onclick="return confirm('确定删除该报名吗？')">删除</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <asp:GridView ID="GridView1" runat="server" OnRowDataBound="GridView1_RowDataBound" />
    <asp:Button ID="btnOpreate" runat="server" Text="删除选中" OnClick="btnOpreate_Click" OnClientClick="return confirm('确定删除选中的报名吗？')" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
