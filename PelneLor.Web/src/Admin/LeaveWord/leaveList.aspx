<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.LeaveWord.leaveList" Title="留言管理" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 翻页：本页只在首次打开时绑定列表，页码经地址栏传入
        function setpage(i) {
            location.href = location.pathname + '?pageIndex=' + i + '&Event=page';
        }
        // 删除一条留言（AjaxPro）
        function delLeave(id) {
            if (!confirm('确定要删除此留言吗?')) return;
            PelneLor.Web.Admin.LeaveWord.leaveList.delLeaveword(String(id), function (res) { location.href = location.href; });
        }
        // 删除选中的留言（AjaxPro）
        function delSelected() {
            var ids = [];
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('请选择要删除的留言！'); return; }
            if (!confirm('确定要删除选中的留言吗?')) return;
            PelneLor.Web.Admin.LeaveWord.leaveList.ItemListDel(ids.join(','), function (res) { location.href = location.href; });
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 留言管理 》 留言列表</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <asp:Button ID="Button1" runat="server" Text="所有留言" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="新留言" OnClick="Button2_Click" />
    <asp:Button ID="Button3" runat="server" Text="未审核留言" OnClick="Button3_Click" />
    <asp:Button ID="Button4" runat="server" Text="未回复留言" OnClick="Button4_Click" />
    <input type="button" value="删除选中留言" onclick="delSelected()" />
    <a href="../Accessories/LeaveManann.aspx">审核留言</a>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="没有留言">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="selectbox" value="<%# Eval("LW_ID") %>" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="LW_Title" HeaderText="标题" />
            <asp:BoundField DataField="LW_Content" HeaderText="内容" />
            <asp:BoundField DataField="LW_UserName" HeaderText="留言人" />
            <asp:BoundField DataField="LW_Email" HeaderText="邮箱" />
            <asp:BoundField DataField="LW_Time" HeaderText="时间" />
            <asp:TemplateField HeaderText="已读"><ItemTemplate><%# Convert.ToString(Eval("LW_IsRead")) == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="已审核"><ItemTemplate><%# Convert.ToString(Eval("LW_IsAuditing")) == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="已回复"><ItemTemplate><%# Convert.ToString(Eval("LW_IsRevert")) == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="#" onclick="delLeave(<%# Eval("LW_ID") %>);return false;">删除</a></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
</asp:Content>
