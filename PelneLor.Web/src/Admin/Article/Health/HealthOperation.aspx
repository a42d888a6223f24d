<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.Article.Health.HealthOperation" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>健康自测题</title>
    <script type="text/javascript">
        // 按题数生成问题 txtQ_n 和答案 txtA_n 输入框；修改时填入原来的问题和答案（以 <|> 分隔）
        function buildQA() {
            var num = parseInt(document.getElementById('txtNum').value, 10) || 0;
            var box = document.getElementById('qaList');
            var q = [], a = [];
            for (var i = 1; document.getElementById('txtQ_' + i); i++) { q.push(document.getElementById('txtQ_' + i).value); a.push(document.getElementById('txtA_' + i).value); }
            if (q.length == 0 && document.getElementById('qOld').value != '') { q = document.getElementById('qOld').value.split('<|>'); a = document.getElementById('aOld').value.split('<|>'); }
            box.innerHTML = '';
            for (var n = 1; n <= num; n++) {
                box.innerHTML += '<div>问题' + n + '：<input type="text" size="60" name="txtQ_' + n + '" id="txtQ_' + n + '" /> 答案' + n + '：<input type="text" size="60" name="txtA_' + n + '" id="txtA_' + n + '" /></div>';
            }
            for (var k = 1; k <= num && k <= q.length; k++) { document.getElementById('txtQ_' + k).value = q[k - 1]; document.getElementById('txtA_' + k).value = a[k - 1] || ''; }
        }
        window.onload = function () {
            if (document.getElementById('txtNum').value == '' && document.getElementById('qOld').value != '') document.getElementById('txtNum').value = document.getElementById('qOld').value.split('<|>').length;
            buildQA();
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：健康自测 》 自测题&nbsp;&nbsp;<a href="Health.aspx">[自测题管理]</a></div>
    <textarea id="qOld" style="display:none"><%= Server.HtmlEncode(QList ?? "") %></textarea>
    <textarea id="aOld" style="display:none"><%= Server.HtmlEncode(ALIst ?? "") %></textarea>
    <asp:HiddenField ID="HFQ" runat="server" />
    <asp:HiddenField ID="HFA" runat="server" />
    <table>
        <tr>
            <td>标题：</td>
            <td><asp:TextBox ID="txtName" runat="server" MaxLength="50" /></td>
        </tr>
        <tr>
            <td>说明：</td>
            <td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="4" Columns="80" /></td>
        </tr>
        <tr>
            <td>题数：</td>
            <td><asp:TextBox ID="txtNum" runat="server" Width="40" onchange="buildQA()" /></td>
        </tr>
        <tr>
            <td>问题和答案：</td>
            <td><div id="qaList"></div></td>
        </tr>
        <tr>
            <td>结论：</td>
            <td><asp:TextBox ID="txtConclusion" runat="server" TextMode="MultiLine" Rows="4" Columns="80" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
