<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.Newdelete" Title="批量清理短消息" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 <a href="NewsManage.aspx">站内短消息</a> 》 批量清理</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table class="tableframe">
        <tr><td>按发件人删除：</td><td><asp:TextBox ID="txtfjr" runat="server" Width="300" /> (多个发件人用英文逗号分隔)
            <asp:Button ID="Button1" runat="server" Text="删除" OnClick="Button1_Click" OnClientClick="return confirm('确定要删除这些发件人的短消息吗？')" /></td></tr>
        <tr><td>按条件删除：</td><td>
            <asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem Value="1">已读的短消息</asp:ListItem>
                <asp:ListItem Value="2">已删除的短消息</asp:ListItem>
                <asp:ListItem Value="3">无标题的短消息</asp:ListItem>
                <asp:ListItem Value="4">一个月前的短消息</asp:ListItem>
                <asp:ListItem Value="5">全部短消息</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" OnClientClick="return confirm('确定要删除吗？')" /></td></tr>
    </table>
</asp:Content>
