<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_IntePurchaseList" Title="团购商品" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(i) { location.href = "?Event=page&pageIndex=" + i; }
        function del(id, power) {
            if (power != "t") { alert("对不起，你没有删除团购项的权限！"); return; }
            if (!confirm("确定删除该团购商品吗？")) return;
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "Pro_IntePurchaseList.aspx", false);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.send("Option=del&ID=" + id);
            location.reload();
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <asp:Label ID="lblTitle" runat="server" Text="团购商品" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <asp:Button ID="Button1" runat="server" Text="添加团购商品" CausesValidation="false" OnClientClick="location.href='Pro_IntePurchaseAdd.aspx';return false;" />
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" DataKeyNames="Pur_ID" AllowPaging="true" EmptyDataText="暂无团购商品">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Pro_ID" HeaderText="商品编号" />
            <asp:BoundField DataField="Pur_ActStartTime" HeaderText="开始时间" />
            <asp:BoundField DataField="Pur_ActEndTime" HeaderText="结束时间" />
            <asp:BoundField DataField="Pur_Deposit" HeaderText="保证金" />
            <asp:BoundField DataField="Pur_Count" HeaderText="限购数量" />
            <asp:BoundField DataField="Pur_ladderCount" HeaderText="阶梯数量" />
            <asp:BoundField DataField="Pur_ladderPrice" HeaderText="阶梯价格" />
            <asp:TemplateField HeaderText="报名">
                <ItemTemplate><a href="showIPR.aspx?proID=<%# Eval("Pro_ID") %>"><%# countPerson(Convert.ToInt32(Eval("Pro_ID"))) %> 人</a></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="Pro_IntePurchaseAdd.aspx?Pro_ID=<%# Eval("Pur_ID") %>">修改</a>
                    <a href="javascript:void(0)" onclick="del(<%# Eval("Pur_ID") %>, '<%# GetPowerStr("del") %>')">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <% if (GetPowerStr("del") == "t") { %><asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" OnClientClick="return confirm('确定删除选中的团购商品吗？')" /><% } %>
    <%= ps.navStr %>
</asp:Content>
