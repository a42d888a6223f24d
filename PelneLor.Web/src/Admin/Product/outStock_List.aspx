<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.outStock_List" Title="缺货登记" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="../style/Select.js" type="text/javascript"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <asp:Label ID="lblTitle" runat="server" Text="缺货登记" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">会员对缺货商品的登记，处理后可删除。<a href="Pro_QueHuoMange.aspx">缺货店铺登记</a></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="Questionlists" runat="server">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this, 'cbID')" /></th><th>登记人</th><th>商品</th><th>联系方式</th><th>需求数量</th><th>内容</th><th>登记时间</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("OOS_ID") %>" /></td>
                    <td><%# Eval("OOS_Name") %></td>
                    <td><%# proInfo(Convert.ToString(Eval("OOS_ClassAndName"))) %></td>
                    <td title="<%# linkInfo(Convert.ToString(Eval("OOS_Telephone")), Convert.ToString(Eval("OOS_Mobile")), Convert.ToString(Eval("OOS_QQ")), Convert.ToString(Eval("OOS_Email")), Convert.ToString(Eval("OOS_MSN"))) %>"><%# Eval("OOS_Telephone") %> <%# Eval("OOS_Email") %></td>
                    <td><%# Eval("OOS_NeedNum") %></td>
                    <td><%# Eval("OOS_Content") %></td>
                    <td><%# Eval("OOS_Addtime") %></td>
                    <td><a href="?act=del&OOS_ID=<%# Eval("OOS_ID") %>" power="<%# GetPowerStr("del") %>" onclick="return confirm('确定删除吗？')">删除</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <asp:GridView ID="GridView1" runat="server" OnRowDataBound="GridView1_RowDataBound" />
    <asp:Button ID="btnOpreate" runat="server" Text="删除选中" OnClick="btnOpreate_Click" OnClientClick="return confirm('确定删除选中的登记吗？')" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
