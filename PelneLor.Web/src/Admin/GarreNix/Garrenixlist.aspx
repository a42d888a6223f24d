<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.GarreNix.Garrenixlist" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>圈子分类</title>
    <script type="text/javascript">
        // allNodes："编号,名称,上级编号;" 逐个分类，画成分类树
        var allNodes = '<%= HttpUtility.JavaScriptStringEncode(allNodes) %>';
        function drawTree(parentId) {
            var html = '';
            var items = allNodes.split(';');
            for (var i = 0; i < items.length; i++) {
                var f = items[i].split(',');
                if (f.length < 3 || f[2] != parentId) continue;
                var key = f[2] + '_' + f[0];
                html += '<li>' + f[1].replace(/</g, '&lt;')
                    + ' <a href="Garrenixadd.aspx?id=' + key + '">修改</a>'
                    + ' <a href="#" onclick="delNode(\'' + key + '\');return false;">删除</a>'
                    + drawTree(f[0]) + '</li>';
            }
            return html == '' ? '' : '<ul>' + html + '</ul>';
        }
        // 删除分类（AjaxPro）：有下级分类时返回说明
        function delNode(key) {
            if (!confirm('确定要删除此分类吗?')) return;
            PelneLor.Web.Admin.GarreNix.Garrenixlist.Del(key, function (res) {
                if (res.value) alert(res.value);
                location.href = location.href;
            });
        }
        window.onload = function () { document.getElementById('tree').innerHTML = drawTree('0') || '还没有圈子分类'; };
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 圈子管理 》 圈子分类 &nbsp; <a href="Garrenixadd.aspx">添加分类</a> <a href="GarrenixMemberqz.aspx">会员圈子</a></div>
    <div id="tree"></div>
    </form>
</body>
</html>
