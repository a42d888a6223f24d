/*
 * 120_templates_membercentre.sql: the member-centre page templates (YX_Templates, channel 7) of the default
 * template scheme TP_ID 1. The pages write the template with their own placeholders replaced:
 *   7,1  Membercenter/index.aspx ({$userInfo$}, {$SingInUser$}) and MemberCenter1.aspx: the shell, its menu and the
 *        frame memberMain the menu opens the pages in;
 *   7,2  showMemberInfo.aspx ({$MemberInfo$}: four tables, the first shown);
 *   7,3  MemberInfoModfy.aspx ({$MemberInfo$}: four tabbed forms; region pickers through AjaxPro);
 *   7,6  rechargeable.aspx ({$MemberSInfo$}: rows of a table; the card form);
 *   7,7  DefaultLinkman.aspx (address book: [$MemberID$], {$Prvoinces$});
 *   7,8  linkmanUpdate.aspx ([$MemberID$], [$LinkmanID$]; [$lkAddr$] is written by the data label, after the
 *        system labels, so that the page can put the region pickers in its place);
 *   7,15 PassModify.aspx (AjaxPro ModPass);
 *   7,16 Dynamic/Fundsdetail.aspx, DateDetail.aspx, OrderDetail.aspx ({$InfoList$}: a history table);
 *   7,17 Dynamic/fundlook.aspx, DateDetaillook.aspx and 7,19 Dynamic/OrderDetaillook.aspx ({$InfoList$}).
 */

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 1, 1, N'会员中心首页', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>会员中心 - [$WebName$]</title></head>
<body>
<div>{$SingInUser$} <a href="[$DummyList$]Default.aspx">网站首页</a></div>
<table width="100%"><tr><td valign="top" width="200">
<div id="userInfo">{$userInfo$}</div>
<ul id="memberMenu">
<li><a href="showMemberInfo.aspx" target="memberMain">我的账户</a></li>
<li><a href="MemberInfoModfy.aspx" target="memberMain">修改资料</a></li>
<li><a href="PassModify.aspx" target="memberMain">修改密码</a></li>
<li><a href="UserInfoManager.aspx" target="memberMain">业务信息</a></li>
<li><a href="Dynamic/myOrderList.aspx" target="memberMain">我的订单</a></li>
<li><a href="Dynamic/orderCenter.aspx" target="memberMain">订单中心</a></li>
<li><a href="rechargeable.aspx" target="memberMain">账户充值</a></li>
<li><a href="Dynamic/Fundsdetail.aspx" target="memberMain">资金明细</a></li>
<li><a href="Dynamic/OrderDetail.aspx" target="memberMain">点券明细</a></li>
<li><a href="Dynamic/DateDetail.aspx" target="memberMain">有效期明细</a></li>
<li><a href="DefaultLinkman.aspx" target="memberMain">收货地址簿</a></li>
<li><a href="MessageList.aspx?TypeId=1" target="memberMain">短消息</a></li>
<li><a href="friendManage.aspx" target="memberMain">我的好友</a></li>
<li><a href="myPack.aspx" target="memberMain">我的收藏</a></li>
<li><a href="HailFellowLinkList.aspx" target="memberMain">友情链接</a></li>
<li><a href="Packmachine.aspx" target="memberMain">商品套装</a></li>
<li><a href="Shop/AddShop.aspx" target="memberMain">我的店铺</a></li>
<li><a href="Shop/ProductList.aspx" target="memberMain">店铺商品</a></li>
<li><a href="Shop/OrderList.aspx" target="memberMain">店铺订单</a></li>
</ul></td>
<td valign="top"><iframe name="memberMain" id="memberMain" src="showMemberInfo.aspx" width="100%" height="600" frameborder="0"></iframe></td></tr></table>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 2, 1, N'会员账户信息', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>我的账户</title>
<script type="text/javascript">
function showInfo(n) { for (var i = 1; i <= 4; i++) document.getElementById("MemberInfo" + i).style.display = (i == n ? "" : "none"); }
</script></head>
<body>
<div><a href="javascript:showInfo(1)">账户信息</a> | <a href="javascript:showInfo(2)">联系信息</a> | <a href="javascript:showInfo(3)">个人信息</a> | <a href="javascript:showInfo(4)">业务信息</a></div>
{$MemberInfo$}
<p><a href="MemberInfoModfy.aspx">修改资料</a> | <a href="PassModify.aspx">修改密码</a></p>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 3, 1, N'修改会员资料', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>修改资料</title>
<script type="text/javascript">
var regs = { email: /^[\w.-]+@[\w-]+(\.[\w-]+)+$/, tel: /^(\d{3,4}-)?\d{7,8}$/, mobile: /^1\d{10}$/, zip: /^\d{6}$/, url: /^https?:\/\/.+$/ };
function checkForm(f) {
    var ok = true, inputs = f.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++) {
        var el = inputs[i], reg = el.getAttribute("reg"), span = document.getElementById(el.getAttribute("showinfoid")), msg = "";
        if (el.value == "") { if (el.getAttribute("isnull") == "false") msg = "不能为空"; }
        else if (reg && !(regs[reg] || eval(reg)).test(el.value)) msg = el.getAttribute("errinfo");
        if (span) span.innerHTML = msg;
        if (msg) ok = false;
    }
    return ok;
}
function showTab(n) { var ids = ["memInfo", "memLinkInfo", "memPerInfo", "memOperInfo"]; for (var i = 0; i < 4; i++) document.getElementById(ids[i]).style.display = (i == n - 1 ? "block" : "none"); }
function getValueaa(obj, id) { document.getElementById(id).value = obj.value; }
function getText(obj, id) { document.getElementById(id).value = obj.value == "-1" ? "" : obj.options[obj.selectedIndex].text; }
function Province(obj) { PelneLor.Web.Membercenter.MemberInfoModfy.Provinces_City(obj.value, function (res) { document.getElementById("city").innerHTML = res.value; document.getElementById("Borougha").innerHTML = ""; }); }
function Citys(obj) { PelneLor.Web.Membercenter.MemberInfoModfy.Provinces_Borough(obj.value, function (res) { document.getElementById("Borougha").innerHTML = res.value; }); }
function Borough(obj) { }
window.onload = function () {
    for (var i = 1; i <= 4; i++) {
        document.getElementById("xx" + i).onclick = new Function("showTab(" + i + ")");
        document.getElementById("memActive" + i).onsubmit = new Function("return checkForm(this)");
    }
};
</script></head>
<body>
{$MemberInfo$}
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 6, 1, N'账户充值', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>账户充值</title>
<script type="text/javascript">
function checkCard(f) { if (f.cardNum.value == "" || f.cardPwd.value == "") { alert("请输入充值卡号和密码"); return false; } return true; }
</script></head>
<body>
<form action="Add-on-chongzhiChengGong.aspx" method="post" onsubmit="return checkCard(this)">
<table width="100%">
{$MemberSInfo$}
<tr><td><div align="right">充值卡号：</div></td><td><input type="text" name="cardNum" /></td></tr>
<tr><td><div align="right">充值密码：</div></td><td><input type="password" name="cardPwd" /></td></tr>
<tr><td></td><td><input type="submit" value="充值" /></td></tr>
</table>
</form>
<p><a href="Dynamic/Fundsdetail.aspx">资金明细</a> | <a href="Dynamic/OrderDetail.aspx">点券明细</a> | <a href="Dynamic/DateDetail.aspx">有效期明细</a></p>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 7, 1, N'收货地址簿', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>收货地址簿</title>
<script type="text/javascript">
function Province(sel) {
    document.getElementById("state").value = sel.value;
    document.getElementById("cit").value = "";
    document.getElementById("county").value = "";
    document.getElementById("boroughList").innerHTML = "";
    PelneLor.Web.Membercenter.DefaultLinkman.Provinces_City(sel.value, function (res) { document.getElementById("cityList").innerHTML = res.value; });
}
function Citys(sel) {
    document.getElementById("cit").value = sel.value;
    PelneLor.Web.Membercenter.DefaultLinkman.Provinces_Borough(sel.value, function (res) {
        document.getElementById("boroughList").innerHTML = res.value;
        var b = document.getElementById("borough");
        document.getElementById("county").value = b ? b.value : "";
    });
}
function Borough(sel) { document.getElementById("county").value = sel.value; }
function checkLinkman(f) {
    if (f.linkman.value == "" || f.addr.value == "" || f.phone.value == "" || f.email.value == "") { alert("请填写收货人、详细地址、电话和电子邮件"); return false; }
    return true;
}
</script></head>
<body>
<h3>收货地址簿</h3>
<table id="linkmanList" border="1" cellspacing="0" cellpadding="3">
<tr><th>收货人</th><th>详细地址</th><th>邮编</th><th>电话</th><th>手机</th><th>电子邮件</th><th>操作</th></tr>
<!--$[*PelneLor_Linkman*]
{100 where(uUserID=[$MemberID$]) order<cConnectId asc>}
<tr><td>[cConnectName]</td><td>[addr]</td><td>[zip]</td><td>[cConnectPhone]</td><td>[cMobile]</td><td>[cEmail]</td><td><a href="linkmanUpdate.aspx?LinkmanID=[cConnectId]">修改</a> <a href="linkmanDel.aspx?LinkmanID=[cConnectId]" onclick="return confirm(''确定删除这个收货人吗？'')">删除</a></td></tr>
$-->
</table>
<h3>新增收货人</h3>
<form id="linkmanForm" action="LinkmanAdd.aspx" method="post" onsubmit="return checkLinkman(this)">
<input type="hidden" id="state" name="state" /><input type="hidden" id="cit" name="cit" /><input type="hidden" id="county" name="county" />
<table>
<tr><td>收货人：</td><td><input type="text" name="linkman" /></td></tr>
<tr><td>所在地区：</td><td>{$Prvoinces$} <span id="cityList"></span> <span id="boroughList"></span></td></tr>
<tr><td>详细地址：</td><td><input type="text" name="addr" size="50" /></td></tr>
<tr><td>邮编：</td><td><input type="text" name="zip" /></td></tr>
<tr><td>电话：</td><td><input type="text" name="phone" /></td></tr>
<tr><td>手机：</td><td><input type="text" name="mobile" /></td></tr>
<tr><td>传真：</td><td><input type="text" name="fax" /></td></tr>
<tr><td>电子邮件：</td><td><input type="text" name="email" /></td></tr>
<tr><td></td><td><input type="submit" value="添加" /></td></tr>
</table>
</form>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 8, 1, N'修改收货人', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>修改收货人</title>
<script type="text/javascript">
function Province(sel) {
    document.getElementById("state").value = sel.value;
    document.getElementById("cit").value = "";
    PelneLor.Web.Membercenter.linkmanUpdate.Provinces_City(sel.value, function (res) { document.getElementById("prov_city").innerHTML = res.value; });
}
function Citys(sel) { document.getElementById("cit").value = sel.value; }
</script></head>
<body>
<h3>修改收货人</h3>
<!--$[*PelneLor_Linkman*]
{1 where(cConnectId=[$LinkmanID$] and uUserID=[$MemberID$])}
<form id="linkmanForm" action="linkmanalter.aspx?LinkmanID=[cConnectId]" method="post"><IN></IN>
<table>
<tr><td><div align="right">收货人：</div></td><td><input type="text" name="linkman" value="[cConnectName]" /></td></tr>
<E>$lkAddr$</E>
<tr><td><div align="right">详细地址：</div></td><td><input type="text" name="addr" size="50" value="[addr]" /><input type="hidden" name="county" value="[county]" /></td></tr>
<tr><td><div align="right">邮编：</div></td><td><input type="text" name="zip" value="[zip]" /></td></tr>
<tr><td><div align="right">电话：</div></td><td><input type="text" name="phone" value="[cConnectPhone]" /></td></tr>
<tr><td><div align="right">手机：</div></td><td><input type="text" name="mobile" value="[cMobile]" /></td></tr>
<tr><td><div align="right">传真：</div></td><td><input type="text" name="fax" value="[cConnectFax]" /></td></tr>
<tr><td><div align="right">电子邮件：</div></td><td><input type="text" name="email" value="[cEmail]" /></td></tr>
<tr><td></td><td><input type="submit" value="保存" /> <a href="DefaultLinkman.aspx">返回地址簿</a></td></tr>
</table>
</form>
$-->
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 15, 1, N'修改密码', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>修改密码</title>
<script type="text/javascript">
function showMsg(t) { document.getElementById("passMsg").innerHTML = t; }
function modPass() {
    var o = document.getElementById("oldPass").value, n = document.getElementById("newPass").value, r = document.getElementById("rePass").value;
    if (o == "" || n == "") { showMsg("请输入旧密码和新密码"); return; }
    if (n != r) { showMsg("两次输入的新密码不一致"); return; }
    PelneLor.Web.Membercenter.PassModify.ModPass(o, n, function (res) { showMsg(res.value); });
}
</script></head>
<body>
<table>
<tr><td>旧密码：</td><td><input type="password" id="oldPass" /></td></tr>
<tr><td>新密码：</td><td><input type="password" id="newPass" /></td></tr>
<tr><td>确认新密码：</td><td><input type="password" id="rePass" /></td></tr>
<tr><td></td><td><input type="button" value="修改密码" onclick="modPass()" /> <span id="passMsg"></span></td></tr>
</table>
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 16, 1, N'会员明细列表', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>明细</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#eeeeff"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
</script></head>
<body>
{$InfoList$}
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 17, 1, N'会员明细记录', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>详细记录</title></head>
<body>
{$InfoList$}
</body></html>')
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 19, 1, N'点券明细记录', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>详细记录</title>
<script type="text/javascript">
function Button1_onclick() { history.go(-1); return false; }
</script></head>
<body>
{$InfoList$}
</body></html>')
GO
