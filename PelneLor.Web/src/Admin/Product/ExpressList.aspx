<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ExpressList" Title="快递公司" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(i) { location.href = "?Event=page&pageIndex=" + i; }
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
        function del(id, power) {
            if (power != "t") { alert("对不起，你没有删除快递公司的权限！"); return; }
            if (confirm("确定删除该快递公司吗？")) PelneLor.Web.Admin.Product.ExpressList.ItemDel(id, function (res) { location.reload(); });
        }
        function delList(power) {
            if (power != "t") { alert("对不起，你没有删除快递公司的权限！"); return; }
            var boxes = document.getElementsByName("cbID"), ids = [];
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert("请选择要删除的快递公司！"); return; }
            if (confirm("确定删除选中的快递公司吗？")) PelneLor.Web.Admin.Product.ExpressList.ItemListDel(ids.join(","), function (res) { location.reload(); });
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 配送管理 》 快递公司</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server"><a href="ExpressAdd.aspx">添加快递公司</a></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="EX_Id" AllowPaging="true" EmptyDataText="暂无快递公司">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><input type="checkbox" onclick="checkAll(this)" /></HeaderTemplate>
                <ItemTemplate><input type="checkbox" name="cbID" value="<%# Eval("EX_Id") %>" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="EX_Name" HeaderText="简称" />
            <asp:BoundField DataField="EX_FullName" HeaderText="全称" />
            <asp:BoundField DataField="EX_Address" HeaderText="地址" />
            <asp:BoundField DataField="EX_Phone" HeaderText="电话" />
            <asp:BoundField DataField="EX_Person" HeaderText="联系人" />
            <asp:BoundField DataField="EX_NumStr" HeaderText="编号" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="ExpressAdd.aspx?ID=<%# Eval("EX_Id") %>">修改</a>
                    <a href="javascript:void(0)" onclick="del(<%# Eval("EX_Id") %>, '<%# GetPowerStr("del") %>')">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <input type="button" value="删除选中" onclick="delList('<%= GetPowerStr("del") %>')" />
    <%= ps.navStr %>
</asp:Content>
