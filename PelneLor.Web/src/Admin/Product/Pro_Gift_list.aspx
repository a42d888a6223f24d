<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Gift_list" Title="赠品" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(i) { location.href = "?Event=page&pageIndex=" + i; }
        function cfonirm(message) { return confirm(message); }
        function del(id, power) {
            if (power != "t") { alert("对不起，你没有删除礼品项的权限！"); return; }
            if (confirm("确定删除该礼品吗？")) PelneLor.Web.Admin.Product.Pro_Gift_list.GiftDel(id, function (res) { location.reload(); });
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 赠品 <a href="Pro_Gift_Add.aspx">添加礼品</a></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:DataGrid ID="dg1" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateColumn>
            <asp:BoundColumn DataField="ProG_ID" HeaderText="编号" />
            <asp:BoundColumn DataField="ProG_Name" HeaderText="礼品名称" />
            <asp:BoundColumn DataField="ProG_Price" HeaderText="价格" />
            <asp:BoundColumn DataField="ProG_Ingegral" HeaderText="积分" />
            <asp:BoundColumn DataField="ProG_Number" HeaderText="数量" />
            <asp:TemplateColumn HeaderText="操作">
                <ItemTemplate>
                    <a href="Pro_Gift_Add.aspx?type=xg&amp;YX_MID=<%# Eval("ProG_ID") %>">修改</a>
                    <a href="javascript:void(0)" onclick="del(<%# Eval("ProG_ID") %>, '<%# GetPowerStr("del") %>')">删除</a>
                </ItemTemplate>
            </asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <% if (GetPowerStr("del") == "t") { %><asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" /><% } %>
    <%= ps.navStr %>
</asp:Content>
