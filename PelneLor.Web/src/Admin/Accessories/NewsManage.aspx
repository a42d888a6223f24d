<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.NewsManage" Title="站内短消息" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(n) {
            // 查询的结果翻页：Button3_Click 按 Event 与 pageIndex 取查询结果的页
            if (document.getElementById('<%= txttj.ClientID %>').value != "") { document.getElementById('pageIndex').value = n; document.getElementById('Event').value = 'page'; document.getElementById('<%= Button3.ClientID %>').click(); return; }
            var q = location.search.replace(/[?&](pageIndex|Event)=[^&]*/g, "").replace(/^&/, "");
            location.search = (q ? q.replace(/^\??/, "?") + "&" : "?") + "Event=page&pageIndex=" + n;
        }
        function Mdelete(id) {
            if (!confirm('确定要删除该短消息吗？')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.pathname, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + id);
            location.reload();
        }
        function selectAll() {
            var inputs = document.getElementsByTagName('input');
            for (var i = 0; i < inputs.length; i++) if (inputs[i].type == 'checkbox' && inputs[i].id.indexOf('chkItem') >= 0) inputs[i].checked = true;
            return false;
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 站内短消息</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">按标题</asp:ListItem><asp:ListItem Value="1">按内容</asp:ListItem></asp:DropDownList>
    <asp:TextBox ID="txttj" runat="server" />
    <asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" />
    <a href="Newdelete.aspx">批量清理</a>
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyNames="NM_ID" CssClass="tableframe">
        <PagerSettings Visible="false" />
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="NM_Headline" HeaderText="标题" />
            <asp:BoundField DataField="NM_Text" HeaderText="内容" />
            <asp:BoundField DataField="NM_Addresser" HeaderText="发件人" />
            <asp:BoundField DataField="NM_Consignee" HeaderText="收件人" />
            <asp:BoundField DataField="NM_SendoutTime" HeaderText="发送时间" />
            <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="#" onclick="Mdelete(<%# Eval("NM_ID") %>);return false;">删除</a></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
    <asp:Button ID="Button1" runat="server" Text="全选" OnClientClick="return selectAll()" />
    <asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" />
</asp:Content>
