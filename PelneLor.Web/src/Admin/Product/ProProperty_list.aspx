<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.ProProperty_List" Title="扩展属性" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="../style/Select.js" type="text/javascript"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <asp:Label ID="lblTitle" runat="server" Text="商品扩展属性" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server"><a href="ProProperty.aspx">添加扩展属性</a></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" EmptyDataText="暂无扩展属性">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="cbID" value="<%# Eval("ProP_ID") %>" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="ProP_Filed" HeaderText="属性名称" />
            <asp:TemplateField HeaderText="类型"><ItemTemplate><%# ProP_Type(Convert.ToString(Eval("ProP_Type"))) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="可选值"><ItemTemplate><%# ProP_Value(Convert.ToString(Eval("ProP_Value"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="ProP_Order" HeaderText="排序" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><a href="ProProperty.aspx?ProP_ID=<%# Eval("ProP_ID") %>">修改</a>
                    <%# GetPowerStr("del") == "t" ? "<a href=\"javascript:void(0)\" onclick=\"postOption('ProProperty_list.aspx', 'Singdel', '" + Eval("ProP_ID") + "', '确定删除该属性吗？')\">删除</a>" : "" %></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <% if (GetPowerStr("del") == "t") { %><input type="button" value="删除选中" onclick="postOption('ProProperty_list.aspx', 'del', checkedValues('cbID'), '确定删除选中的属性吗？')" /><% } %>
    <%= ps == null ? "" : ps.navStr %>
</asp:Content>
