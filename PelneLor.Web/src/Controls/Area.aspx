<%@ Page Language="C#" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>选择城市</title></head>
<body>
<%-- 城市切换（首页的 {#SwitchCity#}）：Admin/Area/Area_List.aspx 生成的地区链接 --%>
<script type="text/javascript" src="../JS/Area.js" charset="gb2312"></script>
</body>
</html>
