<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.DeliverList" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>配送方式</title>
    <script type="text/javascript">
        function setpage(i) { location.href = "?Event=page&pageIndex=" + i; }
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
        function del(id, power) {
            if (power != "t") { alert("对不起，你没有删除配送方式的权限！"); return; }
            if (confirm("确定删除该配送方式吗？")) PelneLor.Web.Admin.Product.DeliverList.ItemDel(id, function (res) { location.reload(); });
        }
        function delList(power) {
            if (power != "t") { alert("对不起，你没有删除配送方式的权限！"); return; }
            var boxes = document.getElementsByName("cbID"), ids = [];
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert("请选择要删除的配送方式！"); return; }
            if (confirm("确定删除选中的配送方式吗？")) PelneLor.Web.Admin.Product.DeliverList.ItemListDel(ids.join(","), function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 配送管理 》 配送方式</div>
    <div id="opzone">
        <a href="DeliverAdd.aspx">添加配送方式</a>
        名称：<asp:TextBox ID="TextBox3" runat="server" Width="100" />
        发布会员：<asp:TextBox ID="TextBox4" runat="server" Width="100" />
        发布者：<asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="-1">全部</asp:ListItem>
            <asp:ListItem Value="0">管理员</asp:ListItem>
            <asp:ListItem Value="1">会员</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="Button2" runat="server" Text="搜索" OnClick="Button2_Click" />
    </div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="D_ID" AllowPaging="true" EmptyDataText="暂无配送方式">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><input type="checkbox" onclick="checkAll(this)" /></HeaderTemplate>
                <ItemTemplate><input type="checkbox" name="cbID" value="<%# Eval("D_ID") %>" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="D_Name" HeaderText="名称" />
            <asp:BoundField DataField="D_InceptWeight" HeaderText="首重" />
            <asp:BoundField DataField="D_InceptPrice" HeaderText="首重费用" />
            <asp:BoundField DataField="D_AddWeightLadder" HeaderText="续重" />
            <asp:BoundField DataField="D_AddPriceLadder" HeaderText="续重费用" />
            <asp:TemplateField HeaderText="货到付款"><ItemTemplate><%# blStr(Eval("D_ArrivePay")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="启用"><ItemTemplate><%# blStr(Eval("D_IsUsed")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="发布者"><ItemTemplate><%# yfhy(Eval("PutoutTyID").ToString()) %> <%# Eval("PutoutTyID").ToString() == "0" ? "" : yfm(Eval("PutoutID").ToString()) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="DeliverAdd.aspx?ID=<%# Eval("D_ID") %>">修改</a>
                    <a href="javascript:void(0)" onclick="del(<%# Eval("D_ID") %>, '<%# GetPowerStr("del") %>')">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <input type="button" value="删除选中" onclick="delList('<%= GetPowerStr("del") %>')" />
    <%= ps == null ? "" : ps.navStr %>
    </form>
</body>
</html>
