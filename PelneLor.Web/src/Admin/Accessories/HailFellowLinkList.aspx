<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.HailFellowLinkList" Title="友情链接" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function setpage(i) {
            document.getElementById('pageIndex').value = i;
            document.getElementById('Event').value = 'page';
            document.forms[0].submit();
        }
        // 删除友情链接：本页接收 Option=del&ID=编号,编号
        function delLinks(ids) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + encodeURIComponent(ids));
            setpage(document.getElementById('pageIndex').value);
        }
        function Mdelete(id, power) {
            if (power != 't') { alert('对不起，你没有删除友情链接的权限！'); return; }
            if (confirm('确定要删除此友情链接吗?')) delLinks(id);
        }
        function delSelected(power) {
            if (power != 't') { alert('对不起，你没有删除友情链接的权限！'); return; }
            var ids = '';
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ',';
            if (ids == '') { alert('请选择要删除的友情链接！'); return; }
            if (confirm('确定要删除选中的友情链接吗?')) delLinks(ids);
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 友情链接管理</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    发表人：<asp:TextBox ID="TextBox3" runat="server" Width="100" />
    网站名称：<asp:TextBox ID="TextBox4" runat="server" Width="150" />
    发表人类型：<asp:DropDownList ID="DropDownList1" runat="server">
        <asp:ListItem Value="-1">全部</asp:ListItem><asp:ListItem Value="0">管理员</asp:ListItem><asp:ListItem Value="1">会员</asp:ListItem></asp:DropDownList>
    <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
    <input type="button" value="删除选中链接" onclick="delSelected('<%= GetPowerStr("del") %>')" />
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="dgTBHailFellowLink" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="没有友情链接" OnRowDataBound="dgTBHailFellowLink_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="selectbox" value="<%# Eval("ID") %>" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="SiteName" HeaderText="网站名称" />
            <asp:BoundField DataField="SiteUrl" HeaderText="网址" />
            <asp:BoundField DataField="SiteLevel" HeaderText="排序" />
            <asp:TemplateField HeaderText="状态" />
            <asp:TemplateField HeaderText="发表人"><ItemTemplate><%# yfm(Convert.ToString(Eval("PutoutID"))) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="发表人类型"><ItemTemplate><%# yfhy(Convert.ToString(Eval("PutoutTyID"))) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作" />
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
</asp:Content>
