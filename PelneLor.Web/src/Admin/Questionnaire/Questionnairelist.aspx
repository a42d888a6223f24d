<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Questionnaire.Questionnairelist" Title="问卷调查" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 翻页：本页只在首次打开时绑定列表，页码经地址栏传入
        function setpage(i) {
            location.href = location.pathname + '?pageIndex=' + i + '&Event=page';
        }
        // 删除一份问卷：本页接收 Option=del&ID=编号
        function Mdelete(id, power) {
            if (power != 't') { alert('对不起，你没有删除问卷的权限！'); return; }
            if (!confirm('确定要删除此问卷吗?')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + encodeURIComponent(id));
            location.href = location.href;
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 问卷调查 》 问卷列表</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <asp:Button ID="Button1" runat="server" Text="添加问卷" OnClientClick="location.href='Questionnaire.aspx';return false;" />
    <asp:Button ID="Button2" runat="server" Text="删除选中问卷" OnClick="Button2_Click" OnClientClick="return confirm('确定要删除选中的问卷吗?');" />
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" DataKeyNames="QA_ID" AllowPaging="true" PagerSettings-Visible="false" EmptyDataText="还没有问卷">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="QA_ID" HeaderText="编号" />
            <asp:BoundField DataField="QA_Name" HeaderText="问卷名称" />
            <asp:BoundField DataField="QA_Endtime" HeaderText="结束时间" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("QA_Appearance").ToString() == "1" ? "启用" : "关闭" %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="QuestionList.aspx?SurveyID=<%# Eval("QA_ID") %>">问题管理</a>
                    <a href="Questionnaire.aspx?Pro_ID=<%# Eval("QA_ID") %>">修改</a>
                    <a href="#" onclick="Mdelete('<%# Eval("QA_ID") %>','<%# GetPowerStr("del") %>');return false;">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <%= ps == null ? "" : ps.navStr %>
</asp:Content>
