/*
 * 119_templates_community.sql: the page templates of the circles (community), the shop directory and the shop
 * storefronts. Each page writes its template with its own placeholders replaced:
 *   YX_Templates of the default scheme TP_ID 1 (Mo_Channel, Mo_Type):
 *   8,3  Garrenix/Garrenix1.aspx ({$ExInfo$}: the circles by members; the panels Garrenixtp, Garrenixpx, Garrenix2
 *        and Garrenixrd in frames);
 *   7,34 Garrenix/Garrenix2.aspx ({$ExInfo1$}: the circles by topics, a panel);
 *   8,4  Garrenix/Garrenixxx.aspx ({$ExInfo$}: one circle; its posts, members, notice and products by link);
 *   8,5  Garrenix/GarrenixSS.aspx, reached as MessageList.aspx by its paging ({$ExInfolb$}: circles found);
 *   8,6  Garrenix/Garrenixcy.aspx and Garrenixtt.aspx, reached as Circlecard.aspx ({$ExInfo$}: members, a post);
 *   7,31 Circle/Circleupdate.aspx, 7,32 Circle/Circlelist.aspx (reached as MessageList.aspx by its paging) and
 *   7,33 the other Circle pages, Garrenix/Garrenixgg.aspx and Shop/dplxgl.aspx ({$InfoList$}); their buttons call the
 *        pages' AjaxPro methods;
 *   10,12 shopall.aspx (shop types and the shop list through its AjaxPro methods and Option posts), 10,2
 *        Shop/ShopSearch.aspx, 10,1 Shop/ShopTypeList.aspx, 10,9 Storeshop/shop.aspx.
 *   PelneLor_ShopTemplates of the theme TID 1 (STPageID, STState 1): the storefront of the shop that
 *   Storeshop/shopindex.aspx?ID=<SID>&ShopID=<UID> keeps in the cookies PelneLor_ShopID (SID) and PelneLor_Shop
 *   (UID): 1 shopindex.aspx and shopall.aspx, 2 shoplist.aspx, 3 shoptj.aspx, 4 shoppm.aspx, 5 shoptg.aspx,
 *   6 shopjs.aspx, 7 shoply.aspx, 10 shopss.aspx. The lists take their sizes from XML/shop.xml.
 * One {#...#} tag per line: the engine's pattern runs to the line's last "#}".
 */

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 8, 3, 1, N'圈子首页', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>圈子 - [$WebName$]</title>
<script type="text/javascript">function list(id) { location.href = "Garrenixxx.aspx?qz_ID=" + id; }</script></head>
<body>
<div><a href="Garrenix1.aspx">圈子首页</a> | <a href="../Circle/Circlelist.aspx">我的圈子</a> | <a href="../Default.aspx">[$WebName$]</a></div>
<form action="GarrenixSS.aspx" method="get">搜索圈子 <input type="text" name="gjz" />
<select name="lx"><option value="0">按名称</option><option value="1">按关键词</option></select> <input type="submit" value="搜索" /></form>
<h2>人气圈子</h2>
{$ExInfo$}
<h2>推荐圈子</h2>
<iframe src="Garrenixtp.aspx" width="100%" height="200" frameborder="0"></iframe>
<h2>圈子排行</h2>
<iframe src="Garrenixpx.aspx" width="100%" height="200" frameborder="0"></iframe>
<h2>活跃圈子</h2>
<iframe src="Garrenix2.aspx" width="100%" height="60" frameborder="0"></iframe>
<h2>热门帖子</h2>
<iframe src="Garrenixrd.aspx" width="100%" height="200" frameborder="0"></iframe>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 7, 34, 1, N'活跃圈子', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>活跃圈子</title>
<script type="text/javascript">function list(id) { top.location.href = "Garrenixxx.aspx?qz_ID=" + id; }</script></head>
<body>
{$ExInfo1$}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 8, 4, 1, N'圈子详细', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>圈子 - [$WebName$]</title></head>
<body>
<div><a href="Garrenix1.aspx">圈子首页</a> | <a href="../Circle/Circlelist.aspx">我的圈子</a></div>
<h1><!--$[*PelneLor_GarrenixEstablish*]{1 where(ID=@qz_ID@)}[Garrenixname]$--></h1>
{$ExInfo$}
<div>
<!--$[*PelneLor_GarrenixEstablish*]{1 where(ID=@qz_ID@)}
<a href="Garrenixxx1.aspx?qz_ID=[ID]">圈子帖子</a> | <a href="Garrenixcy.aspx">圈子成员</a> | <a href="Garrenixgg.aspx?qz_ID=[ID]">圈子公告</a> | <a href="Garrenixsp.aspx?qz_ID=[ID]">推荐商品</a> | <a href="../Circle/CircleJoinjr.aspx?qz_ID=[ID]">加入圈子</a>
$-->
</div>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 8, 5, 1, N'圈子搜索', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>搜索圈子 - [$WebName$]</title></head>
<body>
<div><a href="Garrenix1.aspx">圈子首页</a> | <a href="../Circle/Circlelist.aspx">我的圈子</a></div>
<form action="GarrenixSS.aspx" method="get">搜索圈子 <input type="text" name="gjz" />
<select name="lx"><option value="0">按名称</option><option value="1">按关键词</option></select> <input type="submit" value="搜索" /></form>
{$ExInfolb$}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 8, 6, 1, N'圈子成员与帖子', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>圈子 - [$WebName$]</title></head>
<body>
<div><a href="Garrenix1.aspx">圈子首页</a> | <a href="javascript:history.back()">返回</a></div>
{$ExInfo$}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 7, 31, 1, N'修改圈子', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>修改圈子</title>
<script type="text/javascript">
function Province(sel) { PelneLor.Web.Circle.Circleupdate.Provinces_City(sel.value, function (res) { document.getElementById("city").innerHTML = res.value; }); }
/* the city list of the saved circle calls it; a circle has no district, and tj reads the list itself */
function Citys(sel) { }
function val(id) { var e = document.getElementById(id); return e ? e.value : ""; }
function radio(name) { var r = document.getElementsByName(name); for (var i = 0; i < r.length; i++) if (r[i].checked) return r[i].value; return ""; }
function tj() {
    PelneLor.Web.Circle.Circleupdate.tj(val("nameid"), val("yhm"), val("Provincesc"), val("Provinces"), val("City"), radio("kf"), radio("kfo"), val("txtblbjl"), val("nameid1"), val("txtgg"), function (res) {
        if (res.value == "tjcg") { alert("修改成功"); location.href = "Circlelist.aspx"; } else { alert(res.error ? res.error.Message : "修改失败"); }
    });
    return false;
}
</script></head>
<body>
<div><a href="Circlelist.aspx">我的圈子</a> | <a href="../Garrenix/Garrenix1.aspx">圈子首页</a></div>
{$InfoList$}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 7, 32, 1, N'我的圈子', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>我的圈子</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#f6f6f6"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
function ssl() { location.href = "CircleJoin.aspx?gjz=" + encodeURIComponent(document.getElementById("ssname").value); }
function cjqz() { location.href = "Circleadd1.aspx"; }
function gl(id) { location.href = "Circleupdate.aspx?qz_ID=" + id; }
function cygl(id) { location.href = "Circlemember.aspx?qz_ID=" + id; }
function tzgl(id) { location.href = "Circleinvitation.aspx?qz_ID=" + id; }
function Mdelete(id) { if (confirm("确定删除这个圈子吗？")) PelneLor.Web.Circle.Circlelist.GiftDel(id, function () { location.reload(); }); }
function tcdel(id, qz) { if (confirm("确定退出这个圈子吗？")) PelneLor.Web.Circle.Circlelist.GiftDel1(id, qz, function () { location.reload(); }); }
</script></head>
<body>
<div><a href="Circlelist.aspx">我的圈子</a> | <a href="../Garrenix/Garrenix1.aspx">圈子首页</a></div>
<table>
{$InfoList$}
</table>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 7, 33, 1, N'圈子', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>圈子</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#f6f6f6"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
function circle() { var w = window.PelneLor ? PelneLor.Web : {}, c = w.Circle || {}; return c.Circlemember || c.Circleinvitation || c.Circlegl || c.CircleJoinjr || (w.Shop || {}).dplxgl; }
function done(res) { if (res.error) alert(res.error.Message); location.reload(); }
function checked() { var s = "", c = document.getElementsByName("chkItem"); for (var i = 0; i < c.length; i++) if (c[i].checked) s += c[i].value + " "; return s; }
function SelectAll(all) { var c = document.getElementsByName("chkItem"); for (var i = 0; i < c.length; i++) c[i].checked = all.checked; }
function jrqz(id) {
    PelneLor.Web.Circle.CircleJoinjr.jrpd(String(id), function (res) {
        var m = { ok: "已加入圈子", kok: "已申请加入，等待圈主审核", over: "本圈子只接受邀请加入", y: "您已加入或已申请加入本圈子" };
        alert(m[res.value] || (res.error ? res.error.Message : res.value)); location.reload();
    });
}
function fbtz(id) {
    circle().ftpd(String(id), function (res) {
        if (res.value == "n") alert("请先加入圈子"); else if (res.value == "yn") alert("您的加入申请还在审核中");
        else if (res.value == "y") location.href = "../Garrenix/Garrenixa.aspx?qz_ID=" + id;
    });
}
function sc(id) { if (confirm("确定删除这个帖子吗？")) PelneLor.Web.Circle.Circlegl.sch(id, done); }
function hydele(id) { if (confirm("确定删除吗？")) circle().GiftDel(id, done); }
function plsc() { var s = checked(); if (s != "" && confirm("确定删除所选的吗？")) circle().dels(s, document.getElementById("nameid1").value, done); }
function tg(id) { circle().xg(id + " ", done); }
function pltg() { var s = checked(); if (s != "") circle().xg(s, done); }
function hygl(id) { circle().hyglh(id, done); }
function hyqx(id) { circle().hyqxh(id, done); }
</script></head>
<body>
<div><a href="../Circle/Circlelist.aspx">我的圈子</a> | <a href="../Garrenix/Garrenix1.aspx">圈子首页</a>
<form action="../Circle/CircleJoin.aspx" method="get" style="display:inline">按名称找圈子 <input type="text" name="gjz" /> <input type="submit" value="搜索" /></form></div>
{$InfoList$}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 10, 12, 1, N'商铺大全', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商铺大全 - [$WebName$]</title>
<script type="text/javascript">
var cid = "", page = 1;
function Post(body) {
    var x = new XMLHttpRequest(); x.open("POST", "shopall.aspx", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onreadystatechange = function () { if (x.readyState == 4) document.getElementById("ConMain").innerHTML = x.responseText; };
    x.send(body);
}
function Load(p) { page = p < 1 ? 1 : p; Post("Option=ConMain&OF=SID&CID=" + cid + "&PI=" + page); }
function ProCategroies(id) { cid = id; Load(1); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value, 10) || 1); }
function shopNews(url) { location.href = url; }
function Province(sel) { PelneLor.Web.shopall.Provinces_City(sel.value, function (res) { document.getElementById("city").innerHTML = res.value; document.getElementById("borough").innerHTML = ""; }); }
function Citys(sel) { PelneLor.Web.shopall.Provinces_Borough(sel.value, function (res) { document.getElementById("borough").innerHTML = res.value; }); }
function Borough(sel) { }
function val(id) { var e = document.getElementById(id); return e ? e.value : ""; }
function Search() {
    PelneLor.Web.shopall.Search(val("shopName"), val("userName"), val("Provinces"), val("City"), val("Borough"), function (res) { document.getElementById("ConMain").innerHTML = res.value || (res.error ? res.error.Message : ""); });
}
window.onload = function () {
    PelneLor.Web.shopall.Categories(function (res) { document.getElementById("types").innerHTML = res.value; });
    PelneLor.Web.shopall.Provinces("", function (res) { document.getElementById("prov").innerHTML = res.value; });
};
</script></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="shopall.aspx">商铺大全</a> | <a href="Shop/ShopTypeList.aspx">商铺类型</a> | <a href="Shop/ShopSearch.aspx">搜索商铺</a> | <a href="Storeshop/shop.aspx">商铺频道</a></div>
<h2>商铺类型</h2>
<div id="types"></div>
<h2>找商铺</h2>
<div>店铺名称 <input type="text" id="shopName" /> 店主 <input type="text" id="userName" />
地区 <span id="prov"></span> <span id="city"></span> <span id="borough"></span>
<input type="button" value="搜索" onclick="Search()" /></div>
<div id="ConMain">
{#PelneLor_ShopList*SID,1,#}
</div>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 10, 2, 1, N'搜索商铺', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>搜索商铺 - [$WebName$]</title>
<script type="text/javascript">function goToPage(p) { location.href = location.pathname + "?" + location.search.replace(/^\?/, "").replace(/&?Page=\d*/, "") + "&Page=" + p; }</script></head>
<body>
<div><a href="../Default.aspx">[$WebName$]</a> | <a href="../shopall.aspx">商铺大全</a> | <a href="ShopTypeList.aspx">商铺类型</a></div>
<form action="ShopSearch.aspx" method="get">
<select name="Type"><option value="1">店铺名称</option><option value="2">店主</option></select> <input type="text" name="Key" />
<input type="hidden" name="City" value="0" /> <input type="submit" value="搜索" /></form>
{#PelneLor_ShopSearch#}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 10, 1, 1, N'商铺类型', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商铺类型 - [$WebName$]</title></head>
<body>
<div><a href="../Default.aspx">[$WebName$]</a> | <a href="../shopall.aspx">商铺大全</a> | <a href="ShopSearch.aspx">搜索商铺</a></div>
<h2>商铺类型</h2>
<table>
<tr><th>类型</th><th>价格</th><th>期限（天）</th><th>商品数</th><th>说明</th></tr>
<!--$[*PelneLor_ShopType*]{50 order<Taxis>}
<tr><td>[STName]</td><td>[STPrice]</td><td>[ExpendDays]</td><td>[ProCount]</td><td>[Content]</td></tr>$-->
</table>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 10, 9, 1, N'商铺频道', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商铺频道 - [$WebName$]</title></head>
<body>
<div><a href="../Default.aspx">[$WebName$]</a> | <a href="../shopall.aspx">商铺大全</a> | <a href="../Shop/ShopTypeList.aspx">商铺类型</a> | <a href="../Shop/ShopSearch.aspx">搜索商铺</a></div>
<h2>按分类看商铺</h2>
{#PelneLor_ShopType#}
<h2>最新商铺</h2>
<ul>
<!--$[*PelneLor_Shop*]{10 where(State=1) order<SID desc>}
<li><a href="shopindex.aspx?ID=[SID]&ShopID=[UID]">[ShopName]</a> [Discription(40)]</li>$-->
</ul>
</body>
</html>')
GO

/* The storefront (theme TID 1). */
INSERT INTO [PelneLor_ShopTemplates] ([TID], [STName], [STContent], [STState], [stPageID])
VALUES (1, N'店铺首页', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>店铺首页</title>
<script type="text/javascript">function myxx() { alert("请按 Ctrl+D 收藏本店铺"); }</script><script type="text/javascript" src="../JS/DrawImage.js"></script></head>
<body>
<div><a href="shopindex.aspx">店铺首页</a> | <a href="shoplist.aspx">全部商品</a> | <a href="shoptj.aspx">店铺推荐</a> | <a href="shoppm.aspx">销售排行</a> | <a href="shoptg.aspx">团购</a> | <a href="shopjs.aspx">店铺介绍</a> | <a href="shoply.aspx">留言</a> | <a href="../shopall.aspx">商铺大全</a></div>
<form action="shopss.aspx" method="get">店内搜索 <input type="text" name="tj" /> <input type="submit" value="搜索" /></form>
{#ShopContent#}
{#shopxs*1#}
<h2>新到商品</h2>
{#ShopProductCommunal*ShopIndex,Pro_ID,1,#}
<h2>最新留言</h2>
<ul>
{#shoplylist*20,5#}
</ul>
<h2>友情链接</h2>
{#PelneLor_yqlj#}
</body>
</html>', 1, 1)
GO

INSERT INTO [PelneLor_ShopTemplates] ([TID], [STName], [STContent], [STState], [stPageID])
VALUES (1, N'全部商品', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>全部商品</title>
<script type="text/javascript">
function Load(p) {
    var x = new XMLHttpRequest(); x.open("POST", "shoplist.aspx", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onreadystatechange = function () { if (x.readyState == 4) document.getElementById("ConMain").innerHTML = x.responseText; };
    x.send("Option=ConMain&PI=" + (p < 1 ? 1 : p));
}
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value, 10) || 1); }
window.onload = function () { Load(1); };
</script><script type="text/javascript" src="../JS/DrawImage.js"></script></head>
<body>
<div><a href="shopindex.aspx">店铺首页</a> | <a href="shoplist.aspx">全部商品</a> | <a href="shoptj.aspx">店铺推荐</a> | <a href="shoppm.aspx">销售排行</a> | <a href="shoptg.aspx">团购</a> | <a href="shopjs.aspx">店铺介绍</a> | <a href="shoply.aspx">留言</a></div>
<h2>全部商品</h2>
<div id="ConMain"></div>
</body>
</html>', 1, 2)
GO

INSERT INTO [PelneLor_ShopTemplates] ([TID], [STName], [STContent], [STState], [stPageID])
VALUES (1, N'店铺推荐', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>店铺推荐</title>
<script type="text/javascript">
function Load(p) {
    var x = new XMLHttpRequest(); x.open("POST", "shoptj.aspx", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onreadystatechange = function () { if (x.readyState == 4) document.getElementById("ConMain").innerHTML = x.responseText; };
    x.send("Option=ConMain&PI=" + (p < 1 ? 1 : p));
}
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value, 10) || 1); }
window.onload = function () { Load(1); };
</script><script type="text/javascript" src="../JS/DrawImage.js"></script></head>
<body>
<div><a href="shopindex.aspx">店铺首页</a> | <a href="shoplist.aspx">全部商品</a> | <a href="shoptj.aspx">店铺推荐</a> | <a href="shoppm.aspx">销售排行</a> | <a href="shoptg.aspx">团购</a> | <a href="shopjs.aspx">店铺介绍</a> | <a href="shoply.aspx">留言</a></div>
<h2>店铺推荐</h2>
<div id="ConMain"></div>
</body>
</html>', 1, 3)
GO

INSERT INTO [PelneLor_ShopTemplates] ([TID], [STName], [STContent], [STState], [stPageID])
VALUES (1, N'销售排行', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>销售排行</title><script type="text/javascript" src="../JS/DrawImage.js"></script></head>
<body>
<div><a href="shopindex.aspx">店铺首页</a> | <a href="shoplist.aspx">全部商品</a> | <a href="shoptj.aspx">店铺推荐</a> | <a href="shoppm.aspx">销售排行</a> | <a href="shoptg.aspx">团购</a> | <a href="shopjs.aspx">店铺介绍</a> | <a href="shoply.aspx">留言</a></div>
<h2>销售排行</h2>
{#ShopProductCommunal*ShopRank,Pro_SaleNum,1,#}
</body>
</html>', 1, 4)
GO

INSERT INTO [PelneLor_ShopTemplates] ([TID], [STName], [STContent], [STState], [stPageID])
VALUES (1, N'团购', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>团购</title></head>
<body>
<div><a href="shopindex.aspx">店铺首页</a> | <a href="shoplist.aspx">全部商品</a> | <a href="shoptj.aspx">店铺推荐</a> | <a href="shoppm.aspx">销售排行</a> | <a href="shoptg.aspx">团购</a> | <a href="shopjs.aspx">店铺介绍</a> | <a href="shoply.aspx">留言</a></div>
<h2>团购</h2>
{#ShopGroupBuy*ShopGroupBuy,Pro_ID,1,,#}
</body>
</html>', 1, 5)
GO

INSERT INTO [PelneLor_ShopTemplates] ([TID], [STName], [STContent], [STState], [stPageID])
VALUES (1, N'店铺介绍', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>店铺介绍</title>
<script type="text/javascript">function myxx() { alert("请按 Ctrl+D 收藏本店铺"); }</script></head>
<body>
<div><a href="shopindex.aspx">店铺首页</a> | <a href="shoplist.aspx">全部商品</a> | <a href="shoptj.aspx">店铺推荐</a> | <a href="shoppm.aspx">销售排行</a> | <a href="shoptg.aspx">团购</a> | <a href="shopjs.aspx">店铺介绍</a> | <a href="shoply.aspx">留言</a></div>
<h2>店铺介绍</h2>
{#ShopContent#}
{#ShopCompany#}
{#shopxs*1#}
</body>
</html>', 1, 6)
GO

INSERT INTO [PelneLor_ShopTemplates] ([TID], [STName], [STContent], [STState], [stPageID])
VALUES (1, N'店铺留言', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>店铺留言</title>
<script type="text/javascript">
function val(id) { return document.getElementById(id).value; }
function List() { PelneLor.Web.Storeshop.shoply.MainContently(function (res) { document.getElementById("lylist").innerHTML = res.value; }); }
function httj() {
    PelneLor.Web.Storeshop.shoply.httj(val("lyname"), val("lyemail"), val("lytel"), val("lyaddr"), val("lyqq"), val("lytitle"), val("lycontent"), val("nameid1"), function (res) {
        if (res.value == "good") { alert("留言成功"); List(); } else { alert(res.error ? res.error.Message : "留言失败"); }
    });
}
window.onload = List;
</script></head>
<body>
<div><a href="shopindex.aspx">店铺首页</a> | <a href="shoplist.aspx">全部商品</a> | <a href="shoptj.aspx">店铺推荐</a> | <a href="shoppm.aspx">销售排行</a> | <a href="shoptg.aspx">团购</a> | <a href="shopjs.aspx">店铺介绍</a> | <a href="shoply.aspx">留言</a></div>
<h2>店铺留言</h2>
<div id="lylist"></div>
<h2>我要留言</h2>
<table>
<tr><td>姓名</td><td><input type="text" id="lyname" /></td></tr>
<tr><td>Email</td><td><input type="text" id="lyemail" /></td></tr>
<tr><td>电话</td><td><input type="text" id="lytel" /></td></tr>
<tr><td>地址</td><td><input type="text" id="lyaddr" /></td></tr>
<tr><td>QQ</td><td><input type="text" id="lyqq" /></td></tr>
<tr><td>主题</td><td><input type="text" id="lytitle" /></td></tr>
<tr><td>内容</td><td><textarea id="lycontent" rows="5" cols="50"></textarea></td></tr>
<tr><td></td><td><input type="button" value="留言" onclick="httj()" /></td></tr>
</table>
</body>
</html>', 1, 7)
GO

INSERT INTO [PelneLor_ShopTemplates] ([TID], [STName], [STContent], [STState], [stPageID])
VALUES (1, N'店内搜索', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>店内搜索</title></head>
<body>
<div><a href="shopindex.aspx">店铺首页</a> | <a href="shoplist.aspx">全部商品</a> | <a href="shoptj.aspx">店铺推荐</a> | <a href="shoppm.aspx">销售排行</a> | <a href="shoptg.aspx">团购</a> | <a href="shopjs.aspx">店铺介绍</a> | <a href="shoply.aspx">留言</a></div>
<form action="shopss.aspx" method="get">店内搜索 <input type="text" name="tj" /> <input type="submit" value="搜索" /></form>
{#ShopProductCommunalss*ShopSearch,Pro_ID,1,#}
</body>
</html>', 1, 10)
GO
