/*
 * 118_templates_auction_groupbuy.sql: the page templates of auctions and group-buys (YX_Templates of the default
 * scheme TP_ID 1). Each page asks for its (Mo_Channel, Mo_Type) and replaces its own {$...$} placeholders:
 *   3,7  AuctionContent.aspx?ID= (auction detail; AjaxPro Collection) and 9,29 ProductBid.aspx?ID= (the bid form,
 *        {$Button$} calls Bid(Count, Price, Deposit, ProId), which posts Option=bid to the page; the button is named
 *        Bid too, so it stands outside a form, where its name would hide the function);
 *   2,2  TeamShopping.aspx and 3,6 GroupBuy/groupBuylist.aspx (group-buy products, posted back as Option=ConMain /
 *        Comment / ProCategories; groupBuylist.aspx?proid= also lists the members'' group-buys of the product);
 *   3,10 groupBuy.aspx?ID= (group-buy product: {$ip$} links the sign-up IPReg.aspx while the group-buy runs);
 *   8,7  IPReg.aspx?ID=&Pur_ID= (sign-up form, posted with act=addIPR);
 *   2,11 TeamBuy/CreateGroup.aspx, linked as GroupBuy/CreateGroup.aspx?proid=&proname= (a member starts a group-buy:
 *        the form posts to GroupBuy/execCreate.aspx?Type=Add).
 * One {#...#} tag per line: the engine's pattern runs to the line's last "#}".
 */

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 3, 7, 1, N'拍卖商品', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>{$auctionName$} - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="[$DummyList$]TeamShopping.aspx">团购</a> | <a href="[$DummyList$]GroupBuy/groupBuylist.aspx">会员团购</a></div>
<h1>{$auctionName$}</h1>
<div><img src="{$breviaryImg$}" alt="{$name$}" /></div>
<ul>
<li>拍卖商品：{$name$}</li>
<li>市场价：￥{$marketPrice$}</li>
<li>起拍价：￥{$price$}</li>
<li>加价幅度：￥{$priceRange$}</li>
<li>保证金：￥{$deposit$}</li>
<li>开始时间：{$startTime$}</li>
<li>结束时间：{$endTime$}</li>
</ul>
<div><a href="ProductBid.aspx?ID={$ID$}">我要出价</a> | <a href="javascript:Collect()">收藏</a> | <a href="Membercenter/Dynamic/AuctionPriceManage.aspx">我的出价</a></div>
<div id="message"></div>
<h2>拍卖说明</h2>
<div>{$auctionDescription$}</div>
<h2>商品简介</h2>
<div>{$introduce$}</div>
<h2>详细介绍</h2>
<div>{$description$}</div>
<script type="text/javascript">
function Collect() { PelneLor.Web.AuctionContent.Collection("{$ID$}", function (res) { document.getElementById("message").innerHTML = res.value; }); }
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 29, 1, N'拍卖出价', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>出价 {$auctionName$} - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="AuctionContent.aspx?ID={$ID$}">返回拍卖</a> | <a href="Membercenter/Dynamic/AuctionPriceManage.aspx">我的出价</a></div>
<h1>出价：{$auctionName$}</h1>
<ul>
<li>拍卖商品：{$name$}</li>
<li>起拍价：￥{$price$}</li>
<li>加价幅度：￥{$priceRange$}</li>
<li>保证金：￥{$deposit$}（从账户余额中扣除）</li>
<li>结束时间：{$endTime$}</li>
</ul>
<div>
<input type="hidden" id="ProId" name="ProId" value="{$ID$}" />
<div>数量 <input type="text" id="Count" name="Count" value="1" /></div>
<div>单价 <input type="text" id="Price" name="Price" /> 元</div>
<div>保证金 <input type="text" id="Deposit" name="Deposit" /> 元</div>
{$Button$}
</div>
<div id="message"></div>
<script type="text/javascript">
function Bid(count, price, deposit, proId) { var x = new XMLHttpRequest(); x.open("POST", "ProductBid.aspx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) document.getElementById("message").innerHTML = x.responseText; }; x.send("Option=bid&Count=" + encodeURIComponent(count) + "&Price=" + encodeURIComponent(price) + "&Deposit=" + encodeURIComponent(deposit) + "&ProId=" + encodeURIComponent(proId)); }
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 2, 2, 1, N'团购专区', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>团购 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="[$DummyList$]TeamShopping.aspx">团购</a> | <a href="[$DummyList$]GroupBuy/groupBuylist.aspx">会员团购</a></div>
<h1>团购专区</h1>
<div><a href="?viewtype=0">图文版</a> | <a href="?viewtype=1">图片版</a></div>
<div id="classes"></div>
<div id="list"></div>
<h2>推荐团购</h2>
<div id="commend"></div>
<script type="text/javascript">
function Post(body, done) { var x = new XMLHttpRequest(); x.open("POST", location.pathname + location.search, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); }; x.send(body); }
var cid = "0";
function Load(p) { if (p < 1) p = 1; Post("Option=ConMain&OF=P.Pro_ID&CID=" + cid + "&PI=" + p, function (t) { document.getElementById("list").innerHTML = t; }); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value)); }
function ProCategroies(id) { cid = String(id); Post("Option=ProCategories&ID=" + id, function (t) { document.getElementById("classes").innerHTML = t; }); Load(1); }
ProCategroies(0);
Post("Option=Comment", function (t) { document.getElementById("commend").innerHTML = t; });
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 3, 6, 1, N'会员团购', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>会员团购 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="[$DummyList$]TeamShopping.aspx">团购</a> | <a href="[$DummyList$]GroupBuy/groupBuylist.aspx">会员团购</a></div>
<h1>会员发起的团购</h1>
<div id="groups">
{#GetGroupBuys#}
</div>
<h2>团购商品（进入商品发起团购）</h2>
<div><a href="?viewtype=0">图文版</a> | <a href="?viewtype=1">图片版</a></div>
<div id="classes"></div>
<div id="list"></div>
<h2>推荐团购</h2>
<div id="commend"></div>
<script type="text/javascript">
function Post(body, done) { var x = new XMLHttpRequest(); x.open("POST", location.pathname + location.search, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); }; x.send(body); }
var cid = "0";
function Load(p) { if (p < 1) p = 1; Post("Option=ConMain&OF=P.Pro_ID&CID=" + cid + "&PI=" + p, function (t) { document.getElementById("list").innerHTML = t; }); }
function Up(p) { Load(p - 1); }
function Down(p) { Load(p + 1); }
function Go() { Load(parseInt(document.getElementById("Goto").value)); }
function ProCategroies(id) { cid = String(id); Post("Option=ProCategories&ID=" + id, function (t) { document.getElementById("classes").innerHTML = t; }); Load(1); }
ProCategroies(0);
Post("Option=Comment", function (t) { document.getElementById("commend").innerHTML = t; });
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 3, 10, 1, N'团购商品', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>{$name$} - 团购 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="[$DummyList$]TeamShopping.aspx">团购</a> | <a href="[$DummyList$]GroupBuy/groupBuylist.aspx">会员团购</a></div>
<h1>{$name$}</h1>
<div><img src="{$breviaryImg$}" alt="{$name$}" /></div>
<ul>
{#GetProInfoList*0#}
<li>商城价：￥{$shopPrice$}</li>
<li>库存：{$store$}</li>
<li>人气：{$hit$}</li>
</ul>
<div>参加团购：{$ip$}</div>
<div><a href="GroupBuy/groupBuylist.aspx?proid={$ID$}">会员发起的团购</a> | <a href="GroupBuy/CreateGroup.aspx?proid={$ID$}&proname={$name$}">我来发起团购</a> | <a href="javascript:Collect()">收藏</a> | <a href="javascript:Keep()">暂存</a></div>
<div id="message"></div>
<h2>简介</h2>
<div>{$introduce$}</div>
<h2>属性</h2>
{$proprtry$}
<h2>详细介绍</h2>
<div>{$description$}</div>
<h2>发表评论</h2>
{$PelneLor_newComment$}
<script type="text/javascript">
function Collect() { PelneLor.Web.ProductContent.Collection("{$ID$}", function (res) { document.getElementById("message").innerHTML = res.value; }); }
function Keep() { PelneLor.Web.ProductContent.Temporar({$ID$}, function (res) { document.getElementById("message").innerHTML = res.value == "back" ? "请先登录" : res.value; }); }
</script>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 8, 7, 1, N'团购报名', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>团购报名 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="[$DummyList$]TeamShopping.aspx">团购</a></div>
<h1>团购报名</h1>
<ul>
<li>活动时间：{$st$} 至 {$et$}</li>
<li>已报名：{$rp$} 人</li>
<li>价格阶梯：<br />{$priceLadder$}</li>
</ul>
<div>{$explanation$}</div>
<form action="IPReg.aspx?act=addIPR&{$url$}" method="post">
<div>姓名 <input type="text" name="Name" /></div>
<div>手机 <input type="text" name="Mobile" /></div>
<div>电话 <input type="text" name="Phone" /></div>
<div>留言 <textarea name="txtIPContent"></textarea></div>
<input type="submit" value="报名" />
</form>
</body>
</html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 2, 11, 1, N'发起团购', N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>发起团购 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="[$DummyList$]GroupBuy/groupBuylist.aspx">会员团购</a></div>
<h1>发起团购</h1>
<form action="[$DummyList$]GroupBuy/execCreate.aspx?Type=Add" method="post" enctype="multipart/form-data">
<div>团购商品：
{#proName*0#}
</div>
<div>活动名称 <input type="text" name="activityename" /></div>
<div>活动地区 <input type="text" name="activityarea" /></div>
<div>活动时间 <input type="text" name="activitytime" /> 至 <input type="text" name="activitytime1" />（如 2030-01-31）</div>
<div>目标人数 <input type="text" name="activitynum" /></div>
<div>活动简介 <textarea name="activityintro1"></textarea></div>
<div>活动内容 <textarea name="activityintro2"></textarea></div>
<div>活动图片 <input type="file" name="activitypic" /></div>
<div>发起团购要从账户余额中缴纳该商品团购的保证金。</div>
<input type="submit" value="发起团购" />
</form>
</body>
</html>')
GO
