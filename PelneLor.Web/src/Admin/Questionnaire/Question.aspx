<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Questionnaire.Question" Title="调查问题" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 单选、多选、下拉题显示选项行
        function showOption() {
            var ids = ['<%= rbSingleOption.ClientID %>', '<%= rbMumintOption.ClientID %>', '<%= rbSelect.ClientID %>'], show = false;
            for (var i = 0; i < ids.length; i++) if (document.getElementById(ids[i]).checked) show = true;
            document.getElementById('lineOption').style.display = show ? '' : 'none';
        }
        // 选择调查专区：编号放入 ClassID，名称显示在 tbAddress
        function setArea(sel) {
            document.getElementById('<%= ClassID.ClientID %>').value = sel.value;
            document.getElementById('<%= tbAddress.ClientID %>').value = sel.value == '' ? '' : sel.options[sel.selectedIndex].text;
        }
        window.onload = showOption;
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 问卷调查 》 <asp:Label ID="lbtilte" runat="server" Text="添加问题" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>问题：</td><td><asp:TextBox ID="tbContent" runat="server" Width="400" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbContent" ErrorMessage="请填写问题" Display="Dynamic" /></td></tr>
        <tr><td>调查专区：</td><td><asp:TextBox ID="tbAddress" runat="server" ReadOnly="true" /><asp:HiddenField ID="ClassID" runat="server" />
            <span id="showClassTF" runat="server"><select onchange="setArea(this)"><option value="">公共专区</option>
            <% foreach (PelneLor.Model.Provinces area in new PelneLor.BLL.Provinces().GetListByColumn("Fid", 0)) { %>
                <option value="<%= area.ID %>"><%= area.Province_city %></option>
            <% } %></select></span></td></tr>
        <tr><td>是否必答：</td><td><asp:RadioButtonList ID="rbPutout" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">必答</asp:ListItem><asp:ListItem Value="0" Selected="True">可不答</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>问题类型：</td><td onclick="showOption()">
            <asp:RadioButton ID="rbSingleText" runat="server" GroupName="QuestionType" Text="单行文本" Checked="true" />
            <asp:RadioButton ID="rbMunitText" runat="server" GroupName="QuestionType" Text="多行文本" />
            <asp:RadioButton ID="rbSingleOption" runat="server" GroupName="QuestionType" Text="单选" />
            <asp:RadioButton ID="rbMumintOption" runat="server" GroupName="QuestionType" Text="多选" />
            <asp:RadioButton ID="rbSelect" runat="server" GroupName="QuestionType" Text="下拉" />
            <asp:RadioButton ID="rbPutoutOption" runat="server" GroupName="QuestionType" Text="是/否(单选框)" /></td></tr>
        <tr id="lineOption" style="display:<%= LineOption %>"><td>选项：</td><td><asp:TextBox ID="tbOption" runat="server" Width="400" /> 多个选项用“|”分开</td></tr>
        <tr><td></td><td><asp:Button ID="submitButton" runat="server" Text="保存" OnClick="submitButton_Click" /></td></tr>
    </table>
</asp:Content>
