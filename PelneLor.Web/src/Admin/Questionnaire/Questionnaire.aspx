<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Questionnaire.Questionnaire" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>问卷调查</title>
    <script type="text/javascript">
        // 添加 IP 段前检查起止 IP 是否填写
        function checkIp(startId, endId) {
            var ip = /^\d{1,3}(\.\d{1,3}){3}$/;
            if (!ip.test(document.getElementById(startId).value) || !ip.test(document.getElementById(endId).value)) {
                alert('请填写正确的起始 IP 和结束 IP！');
                return false;
            }
            return true;
        }
        function ipyz() { return checkIp('txtbzj', 'TextBox2'); }
        function ipyz1() { return checkIp('TextBox3', 'TextBox4'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 问卷调查 》 添加/修改问卷 &nbsp; <a href="Questionnairelist.aspx">返回问卷列表</a></div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>问卷名称：</td><td><asp:TextBox ID="txtmc" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtmc" ErrorMessage="请填写问卷名称" Display="Dynamic" /></td></tr>
        <tr><td>问卷描述：</td><td><asp:TextBox ID="txtms" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td>同一 IP 限投次数：</td><td><asp:TextBox ID="TextBox1" runat="server" Text="0" Width="60" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox1" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请填写整数" Display="Dynamic" /></td></tr>
        <tr><td>投票后查看结果：</td><td><asp:RadioButtonList ID="tp" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">允许</asp:ListItem><asp:ListItem Value="0">不允许</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>查看结果密码：</td><td><asp:TextBox ID="txtqpj" runat="server" /></td></tr>
        <tr><td>投票方式：</td><td><asp:RadioButtonList ID="xzfs" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">不限</asp:ListItem><asp:ListItem Value="1">按 IP 限制</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>不限制的 IP 段：</td><td>
            <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" DataKeyNames="QAIP_ID" OnRowDeleted="dg1_RowDeleted" OnSelectedIndexChanged="dg1_SelectedIndexChanged" OnRowDeleting="dg1_RowDeleting">
                <Columns>
                    <asp:BoundField DataField="QAIP_IPStart" HeaderText="起始 IP" />
                    <asp:BoundField DataField="QAIP_IEnd" HeaderText="结束 IP" />
                    <asp:CommandField ShowSelectButton="true" SelectText="修改" ShowDeleteButton="true" DeleteText="删除" CausesValidation="false" />
                </Columns>
            </asp:GridView>
            起始 IP <asp:TextBox ID="txtbzj" runat="server" /> 结束 IP <asp:TextBox ID="TextBox2" runat="server" />
            <asp:Button ID="Button2" runat="server" Text="保存 IP 段" OnClick="Button2_Click" CausesValidation="false" /></td></tr>
        <tr><td>限制的 IP 段：</td><td>
            <asp:GridView ID="dg2" runat="server" AutoGenerateColumns="false" DataKeyNames="QAIP_ID" OnSelectedIndexChanged="dg2_SelectedIndexChanged" OnRowDeleting="dg2_RowDeleting">
                <Columns>
                    <asp:BoundField DataField="QAIP_IPStart" HeaderText="起始 IP" />
                    <asp:BoundField DataField="QAIP_IEnd" HeaderText="结束 IP" />
                    <asp:CommandField ShowSelectButton="true" SelectText="修改" ShowDeleteButton="true" DeleteText="删除" CausesValidation="false" />
                </Columns>
            </asp:GridView>
            起始 IP <asp:TextBox ID="TextBox3" runat="server" /> 结束 IP <asp:TextBox ID="TextBox4" runat="server" />
            <asp:Button ID="Button3" runat="server" Text="保存 IP 段" OnClick="Button3_Click" CausesValidation="false" /></td></tr>
        <tr><td>结束时间：</td><td><cc1:DatePicker ID="dpEnd" runat="server" /></td></tr>
        <tr><td>排名方式：</td><td><asp:TextBox ID="txtpmms" runat="server" /></td></tr>
        <tr><td>问卷状态：</td><td><asp:RadioButtonList ID="wjzt" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">启用</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存问卷" OnClick="Button1_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
