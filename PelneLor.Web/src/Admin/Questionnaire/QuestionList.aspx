<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/ResourceManager.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Questionnaire.QuestionList" Title="调查问题" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 删除选中的问题：本页接收 Option=del&ID=编号,编号，返回 "条数%提示"
        function delQuestions() {
            var ids = [];
            var boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('请选择要删除的问题！'); return; }
            if (!confirm('确定要删除选中的问题吗?')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + encodeURIComponent(ids.join(',')));
            var text = xhr.responseText;
            alert(text.indexOf('%') >= 0 ? text.substring(text.indexOf('%') + 1) : text);
            location.href = location.href;
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 问卷调查 》 调查问题</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolderSearch" runat="server">
    <a href="Question.aspx?Action=Add&SurveyID=<%= Server.UrlEncode(Request.QueryString["SurveyID"]) %>">添加问题</a>
    <input type="button" value="删除选中问题" onclick="delQuestions()" />
    <a href="Questionnairelist.aspx">返回问卷列表</a>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="Questionlists" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table border="1" cellspacing="0" cellpadding="3">
                <tr><th>选择</th><th>问题</th><th>类型</th><th>选项</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value="<%# Eval("ID") %>" /></td>
                    <td><%# Eval("QuestionContent") %></td>
                    <td><%# QuestionType(Convert.ToString(Eval("QuestionType"))) %></td>
                    <td><%# Eval("QuestionDiscription") %></td>
                    <td>
                        <a href="Question.aspx?Action=mod&ID=<%# Eval("ID") %>&SurveyID=<%# Server.UrlEncode(Convert.ToString(Eval("QuestionID"))) %>">修改</a>
                        <a href="Questiongl.aspx?ID=<%# Eval("ID") %>&SurveyID=<%# Eval("QuestionType") %>">查看结果</a>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
</asp:Content>
