<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" EnableEventValidation="false" Inherits="PelneLor.Web.Admin.Article.Article_Modify" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>修改文章</title>
    <script type="text/javascript">
        var classIdNow = '<%= _classID %>';
        // 频道的栏目取自 Channel_Class_Add.aspx 的所属类别列表；回发（如缺内容被拒）后仍选中提交的栏目
        function load(channelId) {
            var list = document.getElementById('classId_droplist');
            var sel = document.getElementById('classId_droplistVal').value || classIdNow;
            list.options.length = 0;
            var xhr = new XMLHttpRequest();
            xhr.open('GET', 'Channel_Class_Add.aspx?channelID=' + channelId, true);
            xhr.onload = function () {
                var doc = new DOMParser().parseFromString(xhr.responseText, 'text/html');
                var src = doc.querySelector('select[id$="ParentID_List"]');
                for (var i = 0; src && i < src.options.length; i++) {
                    if (src.options[i].value == '0') continue;
                    list.options.add(new Option(src.options[i].text, src.options[i].value, false, src.options[i].value == sel));
                }
                onChangeVal();
            };
            xhr.send();
        }
        function onChangeVal() {
            var list = document.getElementById('classId_droplist');
            document.getElementById('classId_droplistVal').value = list.selectedIndex < 0 ? '' : list.options[list.selectedIndex].value;
        }
        function isNumber(v) {
            if (!/^\d*$/.test(v)) alert('点击数只能是数字！');
        }
        function checkDateTime(el) {
            if (el.value != '' && isNaN(Date.parse(el.value.replace(/-/g, '/')))) alert('日期格式不正确！');
        }
        function checkVal() {
            if (document.getElementById('classId_droplistVal').value == '') { alert('请选择文章栏目！'); return false; }
            if (document.getElementById('title_text').value == '') { alert('请输入文章标题！'); return false; }
            return true;
        }
        window.onload = function () { load(document.getElementById('channelId_droplist').value); };
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：文章管理 》 修改文章</div>
    <table>
        <tr>
            <td>所属频道：</td>
            <td><asp:DropDownList ID="channelId_droplist" runat="server" />
                栏目：<asp:DropDownList ID="classId_droplist" runat="server" />
                <input type="hidden" id="classId_droplistVal" runat="server" /></td>
        </tr>
        <tr>
            <td>相关地区：</td>
            <td><asp:TextBox ID="tbArea" runat="server" ReadOnly="true" /><asp:HiddenField ID="ClassID" runat="server" />
                <a href="javascript:void(0)" onclick="window.open('../../configuration/system/iframe.aspx?FileType=batchArea|tbArea|ClassID&amp;heights=260', 'area', 'width=420,height=300')">选择地区</a></td>
        </tr>
        <tr>
            <td>标题：</td>
            <td><asp:TextBox ID="title_text" runat="server" MaxLength="100" /></td>
        </tr>
        <tr>
            <td>副标题：</td>
            <td><asp:TextBox ID="subtitle_text" runat="server" MaxLength="100" /></td>
        </tr>
        <tr>
            <td>作者：</td>
            <td><asp:TextBox ID="author_text" runat="server" MaxLength="50" /> 录入：<asp:TextBox ID="inputerl_text" runat="server" MaxLength="50" /></td>
        </tr>
        <tr>
            <td>来源：</td>
            <td><asp:TextBox ID="artFrom_text" runat="server" MaxLength="50" /> 链接：<asp:TextBox ID="artUrl_text" runat="server" MaxLength="100" /></td>
        </tr>
        <tr>
            <td>简介：</td>
            <td><asp:TextBox ID="artDes_text" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td>
        </tr>
        <tr>
            <td>内容：</td>
            <td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td>
        </tr>
        <tr>
            <td>关键词：</td>
            <td><asp:TextBox ID="artKeyword_text" runat="server" MaxLength="200" /> 点击数：<asp:TextBox ID="hits_text" runat="server" /></td>
        </tr>
        <tr>
            <td>创建日期：</td>
            <td><asp:TextBox ID="createDate_text" runat="server" /> 修改日期：<asp:TextBox ID="modiDate_text" runat="server" /></td>
        </tr>
        <tr>
            <td>缩略图：</td>
            <td><asp:CheckBox ID="isPic_text" runat="server" Text="包含缩略图" /> 路径：<asp:TextBox ID="picPath" runat="server" /> <asp:FileUpload ID="FileUpload1" runat="server" /></td>
        </tr>
        <tr>
            <td>属性：</td>
            <td><asp:CheckBox ID="isTop_cbox" runat="server" Text="固顶" /> <asp:CheckBox ID="isTj_cbox" runat="server" Text="推荐" /> <asp:CheckBox ID="stateNow_lable" runat="server" Text="已审核" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="modiArtBtn" runat="server" Text="修改文章" OnClick="modiArtBtn_Click" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
