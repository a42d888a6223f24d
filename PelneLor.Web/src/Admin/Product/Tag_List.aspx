<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Tag_List" Title="商品标签" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="../style/Select.js" type="text/javascript"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <asp:Label ID="lblTitle" runat="server" Text="商品标签" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">会员给商品加的标签。<a href="Comment_List.aspx">商品评论</a></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="Questionlists" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this, 'cbID')" /></th><th>标签</th><th>商品</th><th>会员</th><th>时间</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("Tag_ID") %>" /></td>
                    <td><%# Eval("Tag_Content") %></td>
                    <td><%# pro_Name(Convert.ToInt32(Eval("Pro_ID"))) %></td>
                    <td><%# Eval("Tag_UserName") %></td>
                    <td><%# Eval("Tag_Time") %></td>
                    <td><%# GetPowerStr("del") == "t" ? "<a href=\"?act=del&ID=" + Eval("Tag_ID") + "\" onclick=\"return confirm('确定删除吗？')\">删除</a>" : "" %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <asp:GridView ID="GridView1" runat="server" OnRowDataBound="GridView1_RowDataBound" />
    <% if (GetPowerStr("del") == "t") { %><asp:Button ID="btnOpreate" runat="server" Text="删除选中" OnClick="btnOpreate_Click" OnClientClick="return confirm('确定删除选中的标签吗？')" /><% } %>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
