<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" Inherits="PelneLor.Web.Admin.WebsiteInstall.Customercsz" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>会员注册参数</title>
    <script type="text/javascript">
        // 把 from 中选中的注册项移到 to 中
        function MoveItems(from, to) {
            var f = document.getElementById(from), t = document.getElementById(to);
            for (var i = f.options.length - 1; i >= 0; i--) {
                if (f.options[i].selected) {
                    t.options.add(new Option(f.options[i].text, f.options[i].value));
                    f.remove(i);
                }
            }
        }
        // 提交前把必填项和选填项的全部项放进表单地址（Request["lbbx"] 也读地址）：Mono 的 ListBox 收到服务器端为空的列表的选中项时出错（暂停注册后两个列表都为空）
        function SelectAll() {
            var ids = ['lbbx', 'lbxt'], q = [];
            for (var k = 0; k < ids.length; k++) {
                var l = document.getElementById(ids[k]), v = [];
                for (var i = 0; i < l.options.length; i++) { v.push(l.options[i].value); l.options[i].selected = false; }
                q.push(ids[k] + '=' + encodeURIComponent(v.join(',')));
            }
            document.forms[0].action = location.pathname + '?' + q.join('&');
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：系统设置 》 <a href="Website.aspx">网站配置</a> 》 会员注册参数</div>
    <table>
        <tr><td>开启会员注册：</td><td><asp:RadioButtonList ID="zcgn" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">开启</asp:ListItem><asp:ListItem Value="0">暂停</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>检查邮箱是否已注册：</td><td><asp:RadioButtonList ID="dczc" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">检查</asp:ListItem><asp:ListItem Value="1">不检查</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>禁止注册的用户名：</td><td><asp:TextBox ID="txtjzceyhm" runat="server" Width="300" />（用 | 分隔）</td></tr>
        <tr><td>问题验证：</td><td><asp:RadioButtonList ID="wtyz" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">不使用</asp:ListItem><asp:ListItem Value="1">问题一</asp:ListItem><asp:ListItem Value="2">问题二</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>问题一：</td><td><asp:TextBox ID="txtwt1" runat="server" /> 答案：<asp:TextBox ID="txthd1" runat="server" /></td></tr>
        <tr><td>问题二：</td><td><asp:TextBox ID="txtwt2" runat="server" /> 答案：<asp:TextBox ID="txthd2" runat="server" /></td></tr>
        <tr><td>管理员认证：</td><td><asp:RadioButtonList ID="glyrz" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">注册即可使用</asp:ListItem><asp:ListItem Value="1">须管理员审核</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>邮件认证：</td><td><asp:RadioButtonList ID="yjrz" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">须邮件激活</asp:ListItem><asp:ListItem Value="0" Selected="True">不须激活</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>认证邮件内容：</td><td><asp:TextBox ID="txtqz" runat="server" Width="300" /></td></tr>
        <tr><td>找回密码方式：</td><td><asp:RadioButtonList ID="mmfs" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">邮件</asp:ListItem><asp:ListItem Value="1">密码问题</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>注册项：</td><td>
            <table><tr>
                <td>可选的注册项<br /><asp:ListBox ID="lbOption" runat="server" SelectionMode="Multiple" Rows="12" OnSelectedIndexChanged="ListBox2_SelectedIndexChanged" /></td>
                <td><input type="button" value="必填 &gt;&gt;" onclick="MoveItems('lbOption', 'lbbx')" /><br />
                    <input type="button" value="&lt;&lt; 移除" onclick="MoveItems('lbbx', 'lbOption')" /><br /><br />
                    <input type="button" value="选填 &gt;&gt;" onclick="MoveItems('lbOption', 'lbxt')" /><br />
                    <input type="button" value="&lt;&lt; 移除" onclick="MoveItems('lbxt', 'lbOption')" /></td>
                <td>必填项<br /><asp:ListBox ID="lbbx" runat="server" SelectionMode="Multiple" Rows="5" /><br />
                    选填项<br /><asp:ListBox ID="lbxt" runat="server" SelectionMode="Multiple" Rows="5" /></td>
            </tr></table></td></tr>
        <tr><td>注册后所属会员组：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>注册送积分：</td><td><asp:TextBox ID="txtcesjf" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtcesjf" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>登录送积分：</td><td><asp:TextBox ID="txtdlsjf" runat="server" Text="0" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtdlsjf" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
        <tr><td>注册赠送点券：</td><td><asp:RadioButtonList ID="zsdj" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>点券数量：</td><td><asp:TextBox ID="txtdjsl" runat="server" Text="0" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtdjsl" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>赠送期限：</td><td><cc1:DatePicker ID="dpStart" runat="server" /> 至 <cc1:DatePicker ID="dpEnd" runat="server" />
            <asp:Label ID="Label1" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>会员推荐：</td><td><asp:RadioButtonList ID="hyrz" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>同一电脑多次注册：</td><td><asp:RadioButtonList ID="tyhuh" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1">允许</asp:ListItem><asp:ListItem Value="0" Selected="True">不允许</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>奖励与记账点：</td><td><asp:TextBox ID="txtzj" runat="server" Width="50" /> : <asp:TextBox ID="TextBox2" runat="server" Width="50" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtzj" ValidationExpression="\d+" ErrorMessage="请输入整数" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="TextBox2" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>记账点与有效期：</td><td><asp:TextBox ID="TextBox3" runat="server" Width="50" /> : <asp:TextBox ID="TextBox4" runat="server" Width="50" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="TextBox3" ValidationExpression="\d+" ErrorMessage="请输入整数" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="TextBox4" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>积分与点券：</td><td><asp:TextBox ID="TextBox5" runat="server" Width="50" /> : <asp:TextBox ID="TextBox6" runat="server" Width="50" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="TextBox5" ValidationExpression="\d+" ErrorMessage="请输入整数" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="TextBox6" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>积分与有效期：</td><td><asp:TextBox ID="TextBox8" runat="server" Width="50" /> : <asp:TextBox ID="TextBox9" runat="server" Width="50" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="TextBox8" ValidationExpression="\d+" ErrorMessage="请输入整数" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="TextBox9" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
        <tr><td>点券名称：</td><td><asp:TextBox ID="txtdjmc" runat="server" /> 单位：<asp:TextBox ID="txtdjdw" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" OnClientClick="return SelectAll()" /></td></tr>
    </table>
    </form>
</body>
</html>
