<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.MemberRank_List" Title="会员等级" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(n) {
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, '').replace(/^&/, '');
            location.search = (q ? q.replace(/^\??/, '?') + '&' : '?') + 'Event=page&pageIndex=' + n;
        }
        function Mdelete(id) {
            if (!confirm('确定要删除该会员等级吗？')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.pathname, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + id);
            location.reload();
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 会员等级</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <a href="MemberGrade_AddAndEid.aspx">添加会员等级</a>
    <asp:ImageButton ID="btnSearch" runat="server" AlternateText="刷新" OnClick="btnSearch_Click" />
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="dgTBMemberRankInfo" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="dgTBMemberRankInfo_RowDataBound" CssClass="tableframe">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:BoundField DataField="Rank_name" HeaderText="等级名称" />
            <asp:BoundField DataField="Rank_Discount" HeaderText="折扣(%)" />
            <asp:BoundField DataField="Rank_MinScore" HeaderText="积分下限" />
            <asp:BoundField DataField="Rank_MaxScore" HeaderText="积分上限" />
            <asp:BoundField DataField="Rank_Priority" HeaderText="优先级" />
            <asp:TemplateField HeaderText="操作"><ItemTemplate>
                <a href='MemberGrade_AddAndEid.aspx?id=<%# Eval("Rank_ID") %>'>修改</a>
                <a href="#" onclick="Mdelete(<%# Eval("Rank_ID") %>);return false;">删除</a>
            </ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
</asp:Content>
