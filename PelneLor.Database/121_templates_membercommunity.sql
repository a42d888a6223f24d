/*
 * 121_templates_membercommunity.sql: the member-centre templates (YX_Templates, channel 7, scheme TP_ID 1) of
 * messages, friends, favourites, comments, tags, carts and bundles, and the category the bundle page starts from.
 *   7,12 MessageList.aspx?TypeId= ({$InfoList$}: a box; AjaxPro GiftDel moves to the deleted box, Del deletes);
 *   7,30 MessageLook.aspx ({$InfoList$}; hf/zf/xx open Shortnews.aspx to reply, forward or write from it);
 *   7,11 Shortnews.aspx (the form sjr/xxzt/xxrl; AjaxPro fs sends, bc saves a draft; the page's StrAdd fills it);
 *   7,25 friendManage.aspx and friendlist.aspx?Pro_ID= ({$ManagesInfo$});
 *   7,24 Addfriend.aspx?bid= (AjaxPro ExInfo/ExInfoasd), 7,26 friendfz.aspx ({$ExInfo$}; AjaxPro ExInfoasd);
 *   7,4  myPack.aspx ({$CollectionList$}; AjaxPro BetchDel), 7,38 myComment.aspx, 7,40 myTag.aspx (the dynamic
 *        tags {#PelneLor_commentList#} and {#PelneLor_tagList#}), 7,28 MemberShopCart.aspx ({$ContentList$}),
 *        7,41 myTS.aspx (the member centre's notice page);
 *   7,29 Packmachine.aspx ({$ExInfo$}: the sub-categories of category 74; AjaxPro xxlist, cxh, xy).
 */

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 12, 1, N'短消息列表', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>短消息</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#eeeeff"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
function Mdelete(id) { if (confirm("确定把这条短消息移到废件箱吗？")) PelneLor.Web.Membercenter.MessageList.GiftDel(id, function (res) { location.reload(); }); }
function del(id) { if (confirm("确定彻底删除这条短消息吗？")) PelneLor.Web.Membercenter.MessageList.Del(id, function (res) { location.reload(); }); }
</script></head>
<body>
<div><a href="Shortnews.aspx">写短消息</a> | <a href="MessageList.aspx?TypeId=1">收件箱</a> | <a href="MessageList.aspx?TypeId=2">发件箱</a> | <a href="MessageList.aspx?TypeId=0">草稿箱</a> | <a href="MessageList.aspx?TypeId=3">废件箱</a> | <a href="Mailbox.aspx">信箱查询</a></div>
{$InfoList$}
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 30, 1, N'查看短消息', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>查看短消息</title>
<script type="text/javascript">
function hf() { location.href = "Shortnews.aspx?type=hf"; }
function zf() { location.href = "Shortnews.aspx?type=zf"; }
function xx() { location.href = "Shortnews.aspx?Pro_ID=" + document.getElementById("czname").value; }
</script></head>
<body>
<div><a href="MessageList.aspx?TypeId=1">收件箱</a> | <a href="MessageList.aspx?TypeId=2">发件箱</a> | <a href="MessageList.aspx?TypeId=0">草稿箱</a></div>
{$InfoList$}
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 11, 1, N'写短消息', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>写短消息</title>
<script type="text/javascript">
function fields() { return [document.getElementById("sjr").value, document.getElementById("xxzt").value, document.getElementById("xxrl").value]; }
function send() {
    var f = fields();
    if (f[0] == "" || f[1] == "") { alert("请填写收件人和主题"); return; }
    PelneLor.Web.Membercenter.Shortnews.fs(f[0], f[1], f[2], function (res) { if (res.value == "good") location.href = "MessageList.aspx?TypeId=2"; });
}
function save() {
    var f = fields();
    if (f[1] == "") { alert("请填写主题"); return; }
    PelneLor.Web.Membercenter.Shortnews.bc(f[0], f[1], f[2], function (res) { if (res.value == "good") location.href = "MessageList.aspx?TypeId=0"; });
}
</script></head>
<body>
<div><a href="MessageList.aspx?TypeId=1">收件箱</a> | <a href="MessageList.aspx?TypeId=2">发件箱</a> | <a href="MessageList.aspx?TypeId=0">草稿箱</a></div>
<table>
<tr><td>收件人：</td><td><input type="text" id="sjr" size="50" /> 多个收件人用逗号隔开</td></tr>
<tr><td>主题：</td><td><input type="text" id="xxzt" size="50" /></td></tr>
<tr><td>内容：</td><td><textarea id="xxrl" rows="8" cols="60"></textarea></td></tr>
<tr><td></td><td><input type="button" value="发送" onclick="send()" /> <input type="button" value="保存到草稿箱" onclick="save()" /></td></tr>
</table>
')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 25, 1, N'好友管理', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>我的好友</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#eeeeff"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
function Mdelete(name) { if (confirm("确定删除这个好友组和组里的好友吗？")) PelneLor.Web.Membercenter.friendManage.GiftDel(name, function (res) { location.reload(); }); }
</script></head>
<body>
<div><a href="Addfriend.aspx">添加好友组</a> | <a href="friendfz.aspx">添加好友</a></div>
{$ManagesInfo$}
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 24, 1, N'好友组', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>好友组</title>
<script type="text/javascript">
var m = location.search.match(/bid=([^&]*)/), bid = m ? decodeURIComponent(m[1]) : null;
window.onload = function () { PelneLor.Web.Membercenter.Addfriend.ExInfo(bid, function (res) { document.getElementById("exInfo").innerHTML = res.value; }); };
function Button1_onclick() {
    var name = document.getElementById("name").value;
    if (name == "") { alert("请输入组名"); return false; }
    PelneLor.Web.Membercenter.Addfriend.ExInfoasd(name, bid, function (res) { if (res.value == "good") location.href = "friendManage.aspx"; else alert("这个组名已经有了"); });
    return false;
}
</script></head>
<body>
<div><a href="friendManage.aspx">我的好友</a></div>
<div id="exInfo"></div>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 26, 1, N'添加好友', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>添加好友</title>
<script type="text/javascript">
var answers = { cw: "请选择好友组", cf: "这个会员已经是好友了", over: "没有这个会员" };
function Button1_onclick() {
    var group = document.getElementById("Provinces"), name = document.getElementById("Text1").value;
    if (name == "") { alert("请输入会员名称"); return false; }
    PelneLor.Web.Membercenter.friendfz.ExInfoasd(group ? group.value : "", name, function (res) { if (res.value == "good") location.href = "friendManage.aspx"; else alert(answers[res.value]); });
    return false;
}
</script></head>
<body>
<div><a href="friendManage.aspx">我的好友</a> | <a href="Addfriend.aspx">添加好友组</a></div>
{$ExInfo$}
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 4, 1, N'我的收藏', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>我的收藏</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#eeeeff"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
function del() {
    var ids = "", boxes = document.getElementsByName("checkbox");
    for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ",";
    if (ids == "") { alert("请选择要删除的收藏"); return; }
    if (confirm("确定删除选中的收藏吗？")) PelneLor.Web.Membercenter.myPack.BetchDel(ids, function (res) { location.reload(); });
}
</script></head>
<body>
<div><a href="myPack.aspx">我的收藏</a> | <a href="Dynamic/TemporarilyList.aspx">暂存的商品</a> | <a href="myComment.aspx">我的评论</a> | <a href="myTag.aspx">我的标签</a> | <a href="MemberShopCart.aspx">购物车记录</a> | <a href="myTS.aspx">提示</a></div>
<table id="collectionList">
<tr><th>选择</th><th>图片</th><th>商品</th><th>价格</th><th>收藏时间</th></tr>
{$CollectionList$}
</table>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 38, 1, N'我的评论', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>我的评论</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#eeeeff"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
</script></head>
<body>
<div><a href="myPack.aspx">我的收藏</a> | <a href="myTag.aspx">我的标签</a></div>
<table id="commentList">
<tr><th>点评标题</th><th>状态</th><th>鲜花</th><th>支持</th><th>反对</th><th>回应</th><th>提交时间</th><th>操作</th></tr>
{#PelneLor_commentList#}
</table>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 40, 1, N'我的标签', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>我的标签</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#eeeeff"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
</script></head>
<body>
<div><a href="myPack.aspx">我的收藏</a> | <a href="myComment.aspx">我的评论</a></div>
<table id="tagList">
<tr><th>标记</th><th>商品</th><th>标签</th><th>时间</th><th>操作</th></tr>
{#PelneLor_tagList#}
</table>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 28, 1, N'购物车记录', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>购物车记录</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#eeeeff"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
</script></head>
<body>
<div><a href="myPack.aspx">我的收藏</a></div>
<table id="cartList">
<tr><th>商品编号</th><th>商品名称</th><th>积分</th><th>价格</th><th>数量</th></tr>
{$ContentList$}
</table>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 41, 1, N'会员中心提示', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>提示</title></head>
<body>
<h3>会员中心提示</h3>
<ul>
<li>在商品页点“收藏”的商品列在<a href="myPack.aspx">我的收藏</a>，点“暂存”的列在<a href="Dynamic/TemporarilyList.aspx">暂存的商品</a>。</li>
<li>您对商品的评论和标签列在<a href="myComment.aspx">我的评论</a>和<a href="myTag.aspx">我的标签</a>，可以删除。</li>
<li>放进购物车的商品列在<a href="MemberShopCart.aspx">购物车记录</a>。</li>
</ul>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 29, 1, N'商品套装', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>商品套装</title>
<script type="text/javascript">
var total = 0;
function show(res) { document.getElementById("proList").innerHTML = res.value; }
function list(id) { PelneLor.Web.Membercenter.Packmachine.xxlist(id, show); }
function cz() {
    var sub = document.getElementById("Provinces");
    if (!sub) { alert("这个分类下没有子分类"); return; }
    PelneLor.Web.Membercenter.Packmachine.cxh(parseInt(sub.value), document.getElementById("Text1").value, parseInt(document.getElementById("czname").value), show);
}
function xy(id) {
    PelneLor.Web.Membercenter.Packmachine.xy(id, function (res) {
        var p = res.value.split("|"), row = document.getElementById("pack").insertRow(-1);
        row.insertCell(0).innerHTML = p[1];
        row.insertCell(1).innerHTML = p[2];
        total += parseFloat(p[2]);
        document.getElementById("packTotal").innerHTML = total.toFixed(2);
    });
}
</script></head>
<body>
<h3>商品套装</h3>
<p>请选择分类：</p>
{$ExInfo$}
<div id="proList"></div>
<h4>我的套装</h4>
<table id="pack"><tr><th>商品</th><th>价格</th></tr></table>
<p>套装总价：<span id="packTotal">0.00</span> 元</p>
</body></html>')
GO

/* 商品套装: Packmachine.aspx lists the sub-categories of category 74, and offers the products of the categories two levels below each */
SET IDENTITY_INSERT [PelneLor_ProCategories] ON
INSERT INTO [PelneLor_ProCategories] ([ProC_ID], [ProC_FatherID], [ProC_Name], [ProC_ParentPath], [ProC_OrderID], [ProC_Description], [ProC_tuijian], [ProC_RootID])
VALUES (74, 0, N'商品套装', '0', 1, N'套装商品的分类', 0, 74)
SET IDENTITY_INSERT [PelneLor_ProCategories] OFF
GO
