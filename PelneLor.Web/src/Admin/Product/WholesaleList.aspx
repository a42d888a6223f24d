<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.WholesaleList" Title="批发商品" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(i) { location.href = "?Event=page&pageIndex=" + i; }
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
        function del(id, power) {
            if (power != "t") { alert("对不起，你没有删除批发项的权限！"); return; }
            if (confirm("确定删除该批发商品吗？")) PelneLor.Web.Admin.Product.WholesaleList.ItemDel(id, function (res) { location.reload(); });
        }
        function delList(power) {
            if (power != "t") { alert("对不起，你没有删除批发项的权限！"); return; }
            var boxes = document.getElementsByName("cbID"), ids = [];
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert("请选择要删除的批发商品！"); return; }
            if (confirm("确定删除选中的批发商品吗？")) PelneLor.Web.Admin.Product.WholesaleList.ItemListDel(ids.join(","), function (res) { location.reload(); });
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 批发商品</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server"><a href="WholesaleAdd.aspx">添加批发商品</a></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="Wholesale_GV" runat="server" AutoGenerateColumns="false" DataKeyNames="WS_ID" AllowPaging="true" OnRowDataBound="Wholesale_GV_RowDataBound" EmptyDataText="暂无批发商品">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><input type="checkbox" onclick="checkAll(this)" /></HeaderTemplate>
                <ItemTemplate><input type="checkbox" name="cbID" value="<%# Eval("WS_ID") %>" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="WS_ProID" HeaderText="批发商品" />
            <asp:BoundField DataField="WS_UserRank" HeaderText="会员等级" />
            <asp:BoundField DataField="WS_RankPriceList" HeaderText="数量,价格" />
            <asp:TemplateField HeaderText="启用"><ItemTemplate><%# blStr(Eval("WS_IsUse")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="WholesaleAdd.aspx?ID=<%# Eval("WS_ID") %>">修改</a>
                    <a href="javascript:void(0)" onclick="del(<%# Eval("WS_ID") %>, '<%# GetPowerStr("del") %>')">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <input type="button" value="删除选中" onclick="delList('<%= GetPowerStr("del") %>')" />
    <%= ps.navStr %>
</asp:Content>
