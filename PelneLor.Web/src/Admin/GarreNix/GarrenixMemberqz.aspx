<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.GarreNix.GarrenixMemberqz" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>圈子管理</title>
    <script type="text/javascript">
        // 删除圈子：本页接收 Option=del&ID=编号，返回 "个数%提示"
        function Mdelete(id, power) {
            if (power != 't') { alert('对不起，你没有删除圈子的权限！'); return; }
            if (!confirm('确定要删除此圈子吗?')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + id);
            var text = xhr.responseText;
            alert(text.indexOf('%') >= 0 ? text.substring(text.indexOf('%') + 1) : text);
            location.href = location.href;
        }
        // 推荐 / 取消推荐（AjaxPro），最多推荐 3 个圈子
        function recommend(id) {
            PelneLor.Web.Admin.GarreNix.GarrenixMemberqz.tjh(id, function (res) {
                if (res.value == 'asd') alert('最多只能推荐 3 个圈子！');
                else if (res.value == 'false') alert('对不起，你没有推荐圈子的权限！');
                location.href = location.href;
            });
        }
        function unrecommend(id) {
            PelneLor.Web.Admin.GarreNix.GarrenixMemberqz.jsh(id, function (res) {
                if (res.value == 'false') alert('对不起，你没有推荐圈子的权限！');
                location.href = location.href;
            });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 圈子管理 》 会员圈子 &nbsp;
        <a href="Garrenixlist.aspx">圈子分类</a> <a href="GarrenixInvitationgl.aspx">全部圈子帖</a></div>
    <p>分类：<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
            <asp:ListItem Value="0">--请选择分类--</asp:ListItem></asp:DropDownList>
        圈子名称：<asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
        <asp:Label ID="Label1" runat="server" /></p>
    <h4>推荐的圈子</h4>
    <asp:Repeater ID="Repeater2" runat="server">
        <ItemTemplate>
            <span><%# Eval("Garrenixname") %> <a href="#" onclick="unrecommend(<%# Eval("ID") %>);return false;">取消推荐</a></span>
        </ItemTemplate>
    </asp:Repeater>
    <h4>全部圈子</h4>
    <asp:Repeater ID="Questionlists" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>圈子名称</th><th>创建人</th><th>创建时间</th><th>成员数</th><th>帖子数</th><th>推荐</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("Garrenixname") %></td>
                    <td><%# Eval("Member") %></td>
                    <td><%# Eval("Datetime") %></td>
                    <td><%# Eval("Number") %></td>
                    <td><%# Eval("sticksnumber") %></td>
                    <td><%# Convert.ToString(Eval("Recommend")) == "1" ? "已推荐" : "<a href=\"#\" onclick=\"recommend(" + Eval("ID") + ");return false;\">推荐</a>" %></td>
                    <td>
                        <a href="GarrenixInvitationgl.aspx?qzID=<%# Eval("ID") %>">圈子帖</a>
                        <a href="#" onclick="Mdelete(<%# Eval("ID") %>,'<%# GetPowerStr("del") %>');return false;">删除</a>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
