/*
 * 116_templates_front.sql: the page templates of the storefront (YX_Templates of the default scheme TP_ID 1):
 * home page, category / tag / brand / promotion / special / point-card lists, search, advanced search, search by
 * properties, product detail, album, reviews, comparison, out-of-stock registration and survey result, and the survey
 * and the health self-test the home page shows and links. Each page asks for its (Mo_Channel, Mo_Type); the template
 * engine fills the {#...#} tags,
 * <!--$...$--> data labels and [$...$] labels, the page's code the {$...$} placeholders. One {#...#} tag per line:
 * the engine's pattern runs to the line's last "#}".
 */

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 1, 1, 1, N'首页', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>首页 - [$WebName$]</title><script type="text/javascript" src="JS/DrawImage.js"></script></head>
<body>
<div><a href="Default.aspx"><img src="{#GetLogo#}" alt="[$WebName$]" border="0" /></a></div>
<div>
{#MemberStateInfo*0#}
{#SwitchCity#}
</div>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a> | <a href="TeamShopping.aspx">团购</a> | <a href="Garrenix/Garrenix1.aspx">圈子</a> | <a href="shopall.aspx">商铺</a> | <a href="Health/Default.aspx?ID=1">健康自测</a> | <a href="news/Index.aspx">新闻资讯</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
{#PelneLor_rmdaoxing#}
<h2>商品分类</h2>
<ul>
{#ProCategoriseOneo*0#}
</ul>
<h2>推荐商品</h2>
{#ProductCommunal*IndexCommend,Pro_ID,1,0#}
<h2>品牌</h2>
<ul>
{#ProBrandList*BrandList,1,0,#}
</ul>
<h2>拍卖</h2>
{#ProAuction*ProductList,1,0#}
<h2>热门标签</h2>
{#PelneLor_hotTag*10,10#}
<h2>调查</h2>
{#PelneLor_diaocha#}
<h2>订单查询</h2>
订单号 <input type="text" id="OrderId" /> <input type="button" value="查询" onclick="OrderSearch()" /> <span id="orderInfo"></span>
<div><a href="javascript:Language(''Chinese'')">中文</a> | <a href="javascript:Language(''English'')">English</a></div>
<script type="text/javascript">
function Post(body, done) { var x = new XMLHttpRequest(); x.open("POST", "Default.aspx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); }; x.send(body); }
function OrderSearch() { var id = document.getElementById("OrderId").value; if (/^\s*$/.test(id)) { document.getElementById("orderInfo").innerHTML = "请输入订单号"; return; } Post("Option=ConMain&OrderId=" + encodeURIComponent(id), function (t) { document.getElementById("orderInfo").innerHTML = t; }); }
function Language(ce) { Post("Option=CEswitch&CE=" + ce, function () { location.reload(); }); }
function openWithIframe(title, url, width, height) { var f = document.createElement("iframe"); f.title = title; f.src = url; f.width = width; f.height = height; document.body.insertBefore(f, document.body.firstChild); }
function showorhidden(id) { var t = document.getElementById(id); t.style.display = t.style.display == "none" ? "block" : "none"; }
function Checked(name) { var v = [], e = document.getElementsByName(name); for (var i = 0; i < e.length; i++) if (e[i].checked) v.push(e[i].value); return v.join(","); }
function Voted(res) { alert(res.value == "ok" ? "谢谢参与！" : "请填写内容"); }
function tptj(id) { var v = Checked("dx" + id); if (v) PelneLor.Web.Default.tpd(id, v, Voted); }
function tpsf(id) { var v = Checked("sf" + id); if (v) PelneLor.Web.Default.tpsf(id, v, Voted); }
function tpdx(id) { var v = Checked("dxs" + id); if (v) PelneLor.Web.Default.tpdxs(id, v, Voted); }
function tphd(id) { PelneLor.Web.Default.tphd(id, document.getElementsByName("hd" + id)[0].value, Voted); }
function tpck(id) { window.open("diaocha.aspx?ID=" + id); }
</script>
{#PelneLor_wzlj#}
</body>
</html>')
GO

/* The survey result page (diaocha.aspx?ID=<question>), opened by the 查看 button of the home page's survey. */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 30, 1, N'调查结果', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>调查结果 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a></div>
<h1>调查结果</h1>
{#PelneLor_chakan*ID#}
</table>
</body>
</html>')
GO

/* The survey in use that the home page shows ({#PelneLor_diaocha#} takes the latest ending survey with
   QA_Appearance 1); its options are "text,votes" joined by "|", as Admin/Questionnaire/Question.aspx stores them. */
INSERT INTO [PelneLor_Questionnaire] ([QA_ID], [QA_Name], [QA_Describe], [QA_IPHand], [QA_Vote], [QA_Appearance], [QA_Endtime],
	[QA_Pwd], [QA_Way], [QA_Rowform])
VALUES ('QU1', N'网站调查', N'', 0, 1, 1, '2099-12-31', '', 0, '')
GO
INSERT INTO [PelneLor_QuestionList] ([QuestionID], [QuestionContent], [QuestionType], [QuestionDiscription], [Necessarily],
	[Result], [InvestigateStateDate], [InvestigateEndDate], [QuestionArea])
VALUES ('QU1', N'您从哪里知道本站？', 3, N'朋友介绍,0|搜索引擎,0|广告,0', 1, '0', getdate(), getdate(), '')
GO

/* The health self-test 1 that the home page's 健康自测 link opens (Health/Default.aspx?ID=1); questions and answers
   joined by "<|>", as Admin/Article/Health/HealthOperation.aspx joins them. */
INSERT INTO [PelneLor_Health] ([hTitle], [hContent], [hQ], [hA], [hConclusion])
VALUES (N'睡眠自测', N'回答下面的问题，了解您的睡眠。', N'您经常打鼾吗？<|>您醒来时常感到疲倦吗？',
	N'打鼾会影响睡眠，建议就医检查。<|>建议早些入睡，作息规律。', N'您的睡眠良好。')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 21, 1, N'商品分类页', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商品分类 - [$WebName$]</title><script type="text/javascript" src="JS/DrawImage.js"></script></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1><!--$[*PelneLor_ProCategories*]{1 where(convert(varchar(20),ProC_ID)=''@ID@'')}[ProC_Name]$--></h1>
<div><!--$[*PelneLor_ProCategories*]{1 where(convert(varchar(20),ProC_ID)=''@ID@'')}[ProC_Description]$--></div>
<div><a href="PropertyDemand.aspx?ID=<!--$[*PelneLor_ProCategories*]{1 where(convert(varchar(20),ProC_ID)=''@ID@'')}[ProC_ID]$-->">按属性搜索</a></div>
<ul>
{#ProCategoriseOne*0#}
</ul>
<div id="list">
{#ProductCategoriseList*ClassProductList,Pro_ID,1#}
</div>
<script type="text/javascript">
function Q(n) { var m = new RegExp("[?&]" + n + "=([^&]*)").exec(location.search); return m ? decodeURIComponent(m[1].replace(/\+/g, " ")) : ""; }
function Post(body, done) { var x = new XMLHttpRequest(); x.open("POST", "PropertyDemand.aspx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); }; x.send(body); }
function Load(p) { if (p < 1) p = 1; Post("Option=PropertyConMain&OF=Pro_ID&CID=" + encodeURIComponent(Q("ID")) + "&ShowMode=Gls&Condition=&PI=" + p, function (t) { document.getElementById("list").innerHTML = t; }); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value)); }
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 28, 1, N'标签商品', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>标签商品 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>商品</h1>
{#PelneLor_searchProResult*10,10,20,0,0,10,30,1,1,1#}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 16, 1, N'品牌详细', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>品牌 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1><!--$[*PelneLor_ProBrand*]{1 where(convert(varchar(20),Brand_ID)=''@brandID@'')}[Brand_Name]$--></h1>
<div><!--$[*PelneLor_ProBrand*]{1 where(convert(varchar(20),Brand_ID)=''@brandID@'')}[Brand_Description]$--></div>
{#PelneLor_searchProResult*10,10,20,0,0,10,30,1,1,1#}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 25, 1, N'促销商品', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>促销 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>特价商品</h1>
{#PelneLor_speciaPro*0,30,·,upTime#}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 2, 4, 1, N'品牌', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>品牌 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>品牌 <!--$[*PelneLor_ProBrand*]{1 where(convert(varchar(20),Brand_ID)=''@ID@'')}<a href="BDetail.aspx?brandID=[Brand_ID]">[Brand_Name]</a>$--></h1>
<ul>
{#ProBrandList*BrandList,1,0,#}
</ul>
<div><a href="javascript:Mode(''Gls'')">列表</a> | <a href="javascript:Mode(''Pic'')">图片</a></div>
<div id="list"></div>
<script type="text/javascript">
function Q(n) { var m = new RegExp("[?&]" + n + "=([^&]*)").exec(location.search); return m ? decodeURIComponent(m[1].replace(/\+/g, " ")) : ""; }
function Post(body, done) { var x = new XMLHttpRequest(); x.open("POST", location.pathname + location.search, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); }; x.send(body); }
function Load(p) { if (p < 1) p = 1; Post(Args() + "&PI=" + p, function (t) { document.getElementById("list").innerHTML = t; }); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value)); }
var mode = "Gls", brand = /BrandList_(\d+)\.html/.exec(location.pathname);
var id = brand ? brand[1] : Q("ID");
function Args() { return "Option=ConMain&OF=Pro_ID&ID=" + id + "&ShowMode=" + mode; }
function Mode(m) { mode = m; Load(1); }
if (id) Load(1);
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 2, 1, N'专题活动', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>专题活动 - [$WebName$]</title><script type="text/javascript" src="JS/DrawImage.js"></script></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>专题活动</h1>
<div id="list">
{#ProductCommunal*SpecialListMain,Pro_ID,1,0#}
</div>
<script type="text/javascript">
function Q(n) { var m = new RegExp("[?&]" + n + "=([^&]*)").exec(location.search); return m ? decodeURIComponent(m[1].replace(/\+/g, " ")) : ""; }
function Post(body, done) { var x = new XMLHttpRequest(); x.open("POST", location.pathname + location.search, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); }; x.send(body); }
function Load(p) { if (p < 1) p = 1; Post(Args() + "&PI=" + p, function (t) { document.getElementById("list").innerHTML = t; }); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value)); }
function Args() { return "Option=ConMain"; }
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 3, 9, 1, N'点卡', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>点卡 - [$WebName$]</title><script type="text/javascript" src="JS/DrawImage.js"></script></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>点卡</h1>
<div id="classes"></div>
<div id="list">
{#PointCard*,1,#}
</div>
<script type="text/javascript">
function Q(n) { var m = new RegExp("[?&]" + n + "=([^&]*)").exec(location.search); return m ? decodeURIComponent(m[1].replace(/\+/g, " ")) : ""; }
function Post(body, done) { var x = new XMLHttpRequest(); x.open("POST", location.pathname + location.search, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); }; x.send(body); }
function Load(p) { if (p < 1) p = 1; Post(Args() + "&PI=" + p, function (t) { document.getElementById("list").innerHTML = t; }); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value)); }
var cid = "0";
function Args() { return "Option=ConMain&OF=O.OCW_CreateDate&CID=" + cid + "&ShowMode=Gls"; }
function ProCategroies(id) { cid = String(id); Post("Option=ProCategories&ID=" + id, function (t) { document.getElementById("classes").innerHTML = t; }); if (id > 0) Load(1); }
ProCategroies(0);
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 15, 1, N'商品搜索', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商品搜索 - [$WebName$]</title><script type="text/javascript" src="JS/DrawImage.js"></script></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>搜索结果</h1>
<div><a href="javascript:Mode(''Gls'')">列表</a> | <a href="javascript:Mode(''Pic'')">图片</a></div>
<div id="list">
{#ProductList2*SearchGlsProductList,Pro_ID,1,0#}
</div>
<script type="text/javascript">
function Q(n) { var m = new RegExp("[?&]" + n + "=([^&]*)").exec(location.search); return m ? decodeURIComponent(m[1].replace(/\+/g, " ")) : ""; }
function Post(body, done) { var x = new XMLHttpRequest(); x.open("POST", location.pathname + location.search, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); }; x.send(body); }
function Load(p) { if (p < 1) p = 1; Post(Args() + "&PI=" + p, function (t) { document.getElementById("list").innerHTML = t; }); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value)); }
var mode = "Gls";
var hot = /search_(\d+)_\d+_\d+_(.*)\.html/.exec(decodeURIComponent(location.pathname));
function Args() { return "Option=ConMain&OF=Pro_ID&CID=0&ShowMode=" + mode + "&snna=" + encodeURIComponent(hot ? hot[2] : Q("ProKeyword")) + "&sttid=" + (hot ? hot[1] : Q("ID") || "0"); }
function Mode(m) { mode = m; Load(1); }
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 14, 1, N'高级搜索', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>高级搜索 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>高级搜索</h1>
<form action="tagPro.aspx" method="get">
<div>关键字 <input type="text" name="txtProKeyword" /> <input type="checkbox" name="chbSearchIntro" value="1" />搜索简介</div>
<div>分类 <select name="classID"><option value="0">所有分类</option><!--$[*PelneLor_ProCategories*]{1000 order<ProC_OrderID asc>}<option value="[ProC_ID]">[ProC_Name]</option>$--></select>
品牌 <select name="brandID"><option value="">所有品牌</option><!--$[*PelneLor_ProBrand*]{1000 order<Brand_Name asc>}<option value="[Brand_ID]">[Brand_Name]</option>$--></select></div>
<div>价格 <input type="text" name="txtMinPrice" size="6" /> - <input type="text" name="txtMaxPrice" size="6" /></div>
<div><input type="checkbox" name="chbHotSeal" value="1" />热卖 <input type="checkbox" name="chbCommend" value="1" />推荐 <input type="checkbox" name="chbSpeacial" value="1" />特价 <input type="checkbox" name="chbActive" value="1" />优惠 <input type="checkbox" name="chbNewPro" value="1" />新品</div>
<input type="submit" value="搜索" />
</form>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 17, 1, N'按属性搜索', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>按属性搜索 - [$WebName$]</title><script type="text/javascript" src="JS/DrawImage.js"></script></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>按属性搜索</h1>
{#ProProperty*0#}
<div id="list">
{#PropertyPage*GlsProductList#}
</div>
<script type="text/javascript">
function Q(n) { var m = new RegExp("[?&]" + n + "=([^&]*)").exec(location.search); return m ? decodeURIComponent(m[1].replace(/\+/g, " ")) : ""; }
/* the pages are asked for as ?page=, which {#PropertyPage*...#} reads: a post of the condition (Option=PropertyConMain) loses its Chinese, since PropertyDemand.aspx converts the posted text as if the site read requests as GB2312 */
function Load(p) { if (p < 1) p = 1; location.search = "?ID=" + encodeURIComponent(Q("ID")) + "&Cond=" + encodeURIComponent(Q("Cond")) + "&page=" + p; }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value)); }
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 3, 4, 1, N'商品详细', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>{$name$} - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>{$name$}</h1>
<div><img src="{$breviaryImg$}" alt="{$name$}" /> <a href="ProAlbum.aspx?Id={$ID$}">相册</a></div>
<ul>
<li>编号：{$code$}</li>
<li>品牌：{$brand$}</li>
<li>市场价：￥{$marketPrice$}</li>
<li>商城价：￥{$shopPrice$}</li>
<li>库存：{$store$} {#PelneLor_proRelationInfo*14#}</li>
<li>人气：{$hit$}</li>
</ul>
<div>{$ip$}</div>
<div><a href="ShoppingCartFirst.aspx?addItem={$ID$}">购买</a> | <a href="javascript:Collect()">收藏</a> | <a href="javascript:Keep()">暂存</a> | <a href="compare.aspx?ID={$ID$}">比较</a> | <a href="outStock.aspx?ID={$ID$}">缺货登记</a> | <a href="comment.aspx?ID={$ID$}">查看评论</a></div>
<div id="message"></div>
<h2>简介</h2>
<div>{$introduce$}</div>
<h2>属性</h2>
{$proprtry$}
<h2>详细介绍</h2>
<div>{$description$}</div>
<h2>评论</h2>
<ul id="list"></ul>
<div><a href="javascript:Up(page)">上一页</a> <a href="javascript:Down(page)">下一页</a></div>
{$PelneLor_newComment$}
<script type="text/javascript">
var page = 1, shown = "";
function Load(p) { if (p < 1) p = 1; var x = new XMLHttpRequest(); x.open("POST", location.pathname + location.search, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4 && (x.responseText != "" && x.responseText != shown || p == 1)) { page = p; shown = x.responseText; document.getElementById("list").innerHTML = x.responseText; } }; x.send("Option=Commen&PI=" + p + "&ProID={$ID$}"); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Collect() { PelneLor.Web.ProductContent.Collection("{$ID$}", function (res) { document.getElementById("message").innerHTML = res.value; }); }
function Keep() { PelneLor.Web.ProductContent.Temporar({$ID$}, function (res) { document.getElementById("message").innerHTML = res.value == "back" ? "请先登录" : res.value; }); }
Load(1);
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 8, 10, 1, N'商品相册', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>{$ProName$} - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>{$ProName$} （{$ProNO$}）</h1>
{#ProPhoto*400,400,5#}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 4, 1, N'商品评论', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商品评论 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>商品评论</h1>
<ul>
{#PelneLor_ProductComnentOn*TitleOrCon#}
</ul>
<h2>最新评论</h2>
{#PelneLor_proNewComment*10,1#}
<script type="text/javascript">
function operateComment(act, id, n) { var x = new XMLHttpRequest(); x.open("GET", "operateComment.aspx?act=" + act + "&cmt_ID=" + id, true); x.onreadystatechange = function () { if (x.readyState == 4 && x.responseText == "1") { var e = document.getElementById(act + id).getElementsByTagName("span")[0]; e.innerHTML = parseInt(e.innerHTML) + 1; } }; x.send(null); }
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 3, 5, 1, N'商品评论详细', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商品评论 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>商品评论</h1>
<div><a href="ProductContent_{$ID$}.html">返回商品</a></div>
{$comment$}
<ul>
{#PelneLor_ProductComnentOn*TitleOrCon#}
</ul>
{#PelneLor_CommentOn#}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 13, 1, N'商品对比', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商品对比 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
{#PelneLor_proComapre*1,1,1#}
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 7, 1, N'缺货登记', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>缺货登记 - [$WebName$]</title></head>
<body>
<div><a href="Default.aspx">[$WebName$]</a> | <a href="BrandList.aspx">品牌</a> | <a href="ChuXiao.aspx">促销</a> | <a href="special.aspx">专题</a> | <a href="PointCard.aspx">点卡</a> | <a href="searchPro.aspx">高级搜索</a> | <a href="compare.aspx">商品对比</a></div>
<form action="search.aspx" method="get">关键字 <input type="text" name="ProKeyword" />
{#PelneLor_ClassForSearch*1#}
<input type="submit" value="搜索" /></form>
<h1>缺货登记</h1>
<form action="outStock.aspx?act=add" method="post">
<div>分类 {#PelneLor_ClassForSearch*1#}</div>
<div>商品 <input type="text" name="proName" /></div>
<div>姓名 <input type="text" name="usrName" /></div>
<div>电话 <input type="text" name="telePhone" /></div>
<div>手机 <input type="text" name="Mobile" /></div>
<div>QQ <input type="text" name="QQ" /></div>
<div>Email <input type="text" name="Email" /></div>
<div>MSN <input type="text" name="MSN" /></div>
<div>说明 <textarea name="Content"></textarea></div>
<input type="submit" value="登记" />
</form>
</body>
</html>')
GO
