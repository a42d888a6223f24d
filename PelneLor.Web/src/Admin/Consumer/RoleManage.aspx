<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.RoleManage" Title="角色管理" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：系统设置 》 角色管理</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <a href="RoleManageadd.aspx">添加角色</a>
    <script type="text/javascript">
        function DelRole(id) {
            if (!confirm('确定删除该角色吗？')) return;
            var x = new XMLHttpRequest();
            x.open('POST', 'RoleManage.aspx', false);
            x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            x.send('Option=del&ID=' + id);
            location.href = 'RoleManage.aspx';
        }
        function setpage(n) {
            location.href = 'RoleManage.aspx?Event=page&pageIndex=' + n;
        }
    </script>
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" AllowPaging="true" CssClass="tableframe" EmptyDataText="还没有角色">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:BoundField DataField="RoleID" HeaderText="编号" />
            <asp:BoundField DataField="RoleName" HeaderText="角色名称" />
            <asp:BoundField DataField="Description" HeaderText="描述" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="RoleManageadd.aspx?Pro_ID=<%# Eval("RoleID") %>">修改</a>
                    <a href="RoleMember.aspx?Pro_ID=<%# Eval("RoleID") %>">成员</a>
                    <a href="Rolepower.aspx?Pro_ID=<%# Eval("RoleID") %>">权限</a>
                    <%# GetPowerStr("del") == "t" ? "<a href=\"javascript:DelRole(" + Eval("RoleID") + ")\">删除</a>" : "" %>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
</asp:Content>
