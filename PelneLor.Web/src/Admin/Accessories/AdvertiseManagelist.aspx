<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.AdvertiseManagelist" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>广告管理</title>
    <script type="text/javascript">
        // 翻页：本页只在首次打开时绑定列表，页码经地址栏传入
        function setpage(i) {
            location.href = location.pathname + '?pageIndex=' + i + '&Event=page';
        }
        // 删除一条广告：本页接收 Option=del&ID=编号
        function Mdelete(id, power) {
            if (power != 't') { alert('对不起，你没有删除广告的权限！'); return; }
            if (!confirm('确定要删除此广告吗?')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + id);
            location.href = location.href;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 广告管理 》 广告列表</div>
    <p><a href="AdvertiseManage.aspx">添加广告</a>
        <asp:Button ID="Button2" runat="server" Text="删除选中广告" OnClick="Button2_Click" OnClientClick="return confirm('确定要删除选中的广告吗?');" /></p>
    <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" DataKeyNames="AD_ID" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="还没有广告" OnSelectedIndexChanged="dg1_SelectedIndexChanged">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="AD_ID" HeaderText="编号" />
            <asp:BoundField DataField="AD_Name" HeaderText="广告名称" />
            <asp:TemplateField HeaderText="类型"><ItemTemplate><%# new string[] { "图片/动画", "漂浮图片", "浮动文字", "系统广告" }[Convert.ToInt32(Eval("AD_lx") ?? 0) % 4] %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="AD_Power" HeaderText="权重" />
            <asp:BoundField DataField="AD_OverdueTime" HeaderText="过期时间" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:TemplateField HeaderText="有效"><ItemTemplate><%# Convert.ToString(Eval("AD_Examine")) == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="AdvertiseManage.aspx?Pro_ID=<%# Eval("AD_ID") %>">修改</a>
                    <a href="#" onclick="Mdelete(<%# Eval("AD_ID") %>,'<%# GetPowerStr("del") %>');return false;">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
