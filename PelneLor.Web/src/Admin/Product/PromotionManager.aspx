<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.PromotionManager" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>促销活动</title>
    <script type="text/javascript">
        function setpage(i) { location.href = "?Event=page&pageIndex=" + i; }
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
        function del(id, power) {
            if (power != "t") { alert("对不起，你没有删除促销活动的权限！"); return; }
            if (confirm("确定删除该促销活动吗？")) PelneLor.Web.Admin.Product.PromotionManager.ItemDel(id, function (res) { location.reload(); });
        }
        function delList(power) {
            if (power != "t") { alert("对不起，你没有删除促销活动的权限！"); return; }
            var boxes = document.getElementsByName("cbID"), ids = [];
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert("请选择要删除的促销活动！"); return; }
            if (confirm("确定删除选中的促销活动吗？")) PelneLor.Web.Admin.Product.PromotionManager.ItemListDel(ids.join(","), function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 促销活动</div>
    <div id="opzone"><a href="PromotionAdd.aspx">添加促销活动</a></div>
    <asp:GridView ID="Promotion_GV" runat="server" AutoGenerateColumns="false" DataKeyNames="SP_ID" AllowPaging="true" OnRowDataBound="Promotion_GV_RowDataBound" EmptyDataText="暂无促销活动">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><input type="checkbox" onclick="checkAll(this)" /></HeaderTemplate>
                <ItemTemplate><input type="checkbox" name="cbID" value="<%# Eval("SP_ID") %>" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="SP_Name" HeaderText="活动名称" />
            <asp:BoundField DataField="SP_StartTime" HeaderText="开始时间" />
            <asp:BoundField DataField="SP_EndTime" HeaderText="结束时间" />
            <asp:BoundField DataField="SP_ProList" HeaderText="促销商品" />
            <asp:BoundField DataField="SP_Explain" HeaderText="活动说明" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="PromotionAdd.aspx?ID=<%# Eval("SP_ID") %>">修改</a>
                    <a href="javascript:void(0)" onclick="del(<%# Eval("SP_ID") %>, '<%# GetPowerStr("del") %>')">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <input type="button" value="删除选中" onclick="delList('<%= GetPowerStr("del") %>')" />
    <%= ps.navStr %>
    </form>
</body>
</html>
