<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.UserList" Title="单位会员" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(n) {
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, '').replace(/^&/, '');
            location.search = (q ? q.replace(/^\??/, '?') + '&' : '?') + 'Event=page&pageIndex=' + n;
        }
        function BetchDel() {
            var ids = '', boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ',';
            if (ids == '') { alert('请选择会员！'); return; }
            if (!confirm('确定要删除选中的会员吗？')) return;
            PelneLor.Web.Admin.Consumer.UserList.BetchDel(ids, function (res) {
                if (res.value == 'false') alert('对不起，你没有删除会员的权限！');
                location.reload();
            });
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 单位会员</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server"><a href="MemberAllList.aspx?UserType=0">普通会员</a></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="dgTBMemberComInfo_RowDataBound" CssClass="tableframe">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="selectbox" value='<%# Eval("UID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="UserName" HeaderText="会员名" />
            <asp:BoundField DataField="UEmail" HeaderText="电子邮件" />
            <asp:BoundField DataField="UCeateDate" HeaderText="注册时间" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# TranState(Eval("UState")) %></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    <input type="button" value="删除" onclick="BetchDel()" />
</asp:Content>
