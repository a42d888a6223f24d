<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.Templates.Mo_TemplateContent_Modi" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>修改模板</title>
    <script type="text/javascript">
        // 预览：把模板内容提交到 Mo_ViewTemplateContent.aspx（新窗口）
        function preview(id) {
            var f = document.createElement('form');
            f.method = 'post'; f.action = 'Mo_ViewTemplateContent.aspx'; f.target = '_blank';
            var t = document.createElement('textarea');
            t.name = 'ProgrammeContent'; t.value = document.getElementById(id).value;
            f.appendChild(t); document.body.appendChild(f); f.submit(); document.body.removeChild(f);
            return false;
        }
        // 频道号与页面类型：打开时取自模板原来的值，保存后为提交的值
        window.onload = function () {
            if (document.getElementById('channel').value == '') document.getElementById('channel').value = document.getElementById('channelBak').value;
            if (document.getElementById('type').value == '') document.getElementById('type').value = document.getElementById('typeBak').value;
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 修改模板&nbsp;&nbsp;<a href="Mo_Manage.aspx">[模板方案管理]</a></div>
    <asp:Label ID="msg" runat="server" />
    <input type="hidden" id="channelBak" runat="server" />
    <input type="hidden" id="typeBak" runat="server" />
    <table>
        <tr>
            <td>模板名称：</td>
            <td><asp:TextBox ID="MO_Name" runat="server" MaxLength="50" /></td>
        </tr>
        <tr>
            <td>模板方案：</td>
            <td><asp:DropDownList ID="TP_List" runat="server" /><asp:Label ID="msgkind" runat="server" /></td>
        </tr>
        <tr>
            <td>频道号：</td>
            <td><input type="text" name="channel" id="channel" value="<%= Server.HtmlEncode(Request.Form["channel"]) %>" /> 页面类型：<input type="text" name="type" id="type" value="<%= Server.HtmlEncode(Request.Form["type"]) %>" /></td>
        </tr>
        <tr>
            <td>模板内容：</td>
            <td><asp:TextBox ID="templateContent" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:CheckBox ID="isDefault" runat="server" Text="设为默认模板" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Label ID="msgbtn" runat="server" />
                <asp:Button ID="ModiBtn" runat="server" Text="修改" OnClick="ModiBtn_Click" />
                <asp:Button ID="viewBtn" runat="server" Text="预览" OnClick="viewBtn_Click" OnClientClick="return preview('templateContent');" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
