/*
 * 117_templates_front.sql: page templates of registration, member login, password recovery, cart,
 * checkout, payment and order lookup (YX_Templates of the default scheme TP_ID 1, Mo_IsDefault 1),
 * looked up by (Mo_Channel, Mo_Type) as the pages name them.
 */

/* (7, 5) Reg.aspx: registration form; {$RegOption$} = the fields of Admin/XML/Region.xml */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 7, 5, 1, N'会员注册', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>会员注册</title>
<script type="text/javascript">
function postForm(url, data, callback) {
    var xhr = new XMLHttpRequest();
    xhr.open("POST", url, true);
    xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    xhr.onreadystatechange = function () { if (xhr.readyState == 4) callback(xhr.responseText); };
    xhr.send(data);
}
function checkUserName() {
    var name = document.getElementById("regusername").value;
    var tip = document.getElementById("spregusername");
    if (name == "") { tip.innerHTML = "请输入用户名"; return; }
    /* userReg.aspx answers checkValue with True for a name that is neither taken nor among the 禁止注册的用户名 of Customercsz */
    postForm("[$DummyList$]userReg.aspx", "checkValue=" + encodeURIComponent(name), function (text) { tip.innerHTML = text == "True" ? "" : "您设置的用户名已存在或禁止注册，请另输入用户名！"; });
}
function checkEmail() {
    var email = document.getElementById("Email");
    postForm("[$DummyList$]Ajaxtest.aspx", "checkValue=" + encodeURIComponent(email.value), function (text) {
        document.getElementById("spEmail").innerHTML = text == "True" ? "该电子邮件已经注册" : "";
    });
}
/* the registration fields of Admin/XML/Region.xml: a required field calls on<name>() when it loses the focus */
var regFields = ["RegName", "RegEmailTM", "RegTel", "RegCompanyAddress", "RegMSN", "RegStreet", "RegFax", "RegPhone", "RegCode", "RegCompanyName", "RegPost", "Regverify"];
for (var i = 0; i < regFields.length; i++) {
    window["on" + regFields[i]] = (function (name) {
        return function () { document.getElementById("sp" + name).innerHTML = document.getElementById(name).value == "" ? "必填" : ""; };
    })(regFields[i]);
}
function checkReg(form) {
    if (form.regusername.value == "" || form.regrepwd.value == "") { alert("请输入用户名和密码"); return false; }
    if (form.regrepwd.value != form.regrepwd2.value) { alert("两次输入的密码不一致"); return false; }
    if (document.getElementById("spregusername").innerHTML != "" || document.getElementById("spEmail") && document.getElementById("spEmail").innerHTML != "") { alert("请修改用户名或电子邮件"); return false; }
    for (var i = 0; i < regFields.length; i++) {
        var field = document.getElementById(regFields[i]);
        if (field && field.getAttribute("onblur") && field.value == "") { alert("请填写必填项"); field.focus(); return false; }
    }
    return true;
}
window.onload = function () {
    var email = document.getElementById("Email");
    /* 邮件认证, 管理员认证 and 注册后所属会员组 of Customercsz, kept as the hidden yjrz, glyrz and memgroup of Admin/XML/Region.xml: userReg.aspx sends the mail when regyjrz is 1, leaves the member 未审核 when regglyrz is 1 and files the member under regmemgroup */
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "[$DummyList$]Admin/XML/Region.xml");
    xhr.onload = function () {
        var xml = xhr.responseXML;
        if (!xml) return;
        /* 开启注册功能 暂停 of Customercsz leaves in the file only a noreg Param (暂停用户注册 and, in describe, why): no form is offered */
        var noreg = xml.querySelector("Param[type=noreg]");
        if (noreg) {
            document.body.innerHTML = "<h2></h2><p></p>";
            document.body.firstChild.textContent = noreg.textContent;
            document.body.lastChild.textContent = noreg.getAttribute("describe");
            return;
        }
        var yjrz = xml.querySelector("Param[name=yjrz]");
        if (yjrz) document.getElementsByName("regyjrz")[0].value = yjrz.getAttribute("value");
        var memgroup = xml.querySelector("Param[name=memgroup]");
        if (memgroup) document.getElementsByName("regmemgroup")[0].value = memgroup.getAttribute("value");
        var glyrz = xml.querySelector("Param[name=glyrz]");
        if (glyrz) document.getElementsByName("regglyrz")[0].value = glyrz.getAttribute("value");
        /* 检查邮箱是否已注册 of Customercsz: the Email field carries ajaxurl only when 检查 is chosen */
        var emailParam = xml.querySelector("Param[name=Email]");
        if (email && emailParam && emailParam.getAttribute("ajaxurl")) email.onblur = checkEmail;
    };
    xhr.send(null);
};
</script>
</head>
<body>
<h2>个人会员注册</h2>
<form method="post" action="[$DummyList$]userReg.aspx" onsubmit="return checkReg(this)">
<table>
<tr><td align="right">用户名：<span style="color:red">*</span></td><td><input name="regusername" id="regusername" type="text" onblur="checkUserName()" /> <span id="spregusername" style="color:red"></span></td></tr>
<tr><td align="right">密码：<span style="color:red">*</span></td><td><input name="regrepwd" id="regrepwd" type="password" /></td></tr>
<tr><td align="right">确认密码：<span style="color:red">*</span></td><td><input name="regrepwd2" id="regrepwd2" type="password" /></td></tr>
<tr><td align="right">密码提示问题：</td><td><input name="question" id="question" type="text" /></td></tr>
<tr><td align="right">提示问题答案：</td><td><input name="insolution" id="insolution" type="text" /></td></tr>
{$RegOption$}
</table>
<input type="hidden" name="regmemgroup" value="1" />
<input type="hidden" name="regyjrz" value="0" />
<input type="hidden" name="regglyrz" value="0" />
<input type="submit" value="注册" />
</form>

<h2>快速注册</h2>
<form method="post" action="[$DummyList$]Shop/simpleReg.aspx">
<table>
<tr><td align="right">用户名：</td><td><input name="userName" type="text" /></td></tr>
<tr><td align="right">密码：</td><td><input name="rePwd" type="password" /></td></tr>
<tr><td align="right">密码提示问题：</td><td><input name="ques" type="text" /></td></tr>
<tr><td align="right">提示问题答案：</td><td><input name="uAnswer" type="text" /></td></tr>
<tr><td align="right">电子邮件：</td><td><input name="uEmail" type="text" /></td></tr>
</table>
<input type="submit" value="快速注册" />
</form>

<h2>企业会员注册</h2>
<p>请先注册并登录，再填写企业资料。</p>
<form method="post" action="[$DummyList$]Shop/shopReg.aspx" enctype="multipart/form-data">
<input type="hidden" name="UserType" value="1" />
<table>
<tr><td align="right">企业名称：</td><td><input name="enterpriseName" type="text" /></td></tr>
<tr><td align="right">企业类型：</td><td><select name="enterpriseType"><option value="0">有限责任公司</option><option value="1">股份有限公司</option><option value="2">个人独资企业</option></select></td></tr>
<tr><td align="right">营业执照注册号：</td><td><input name="license_key" type="text" /></td></tr>
<tr><td align="right">发证机关：</td><td><input name="liAuthority" type="text" /></td></tr>
<tr><td align="right">法人身份证号：</td><td><input name="identification_card" type="text" /></td></tr>
<tr><td align="right">税务登记号：</td><td><input name="tax_num" type="text" /></td></tr>
<tr><td align="right">公司地址：</td><td><input name="company_address" type="text" /><input name="hid_addr" type="hidden" value="" /></td></tr>
<tr><td align="right">邮政编码：</td><td><input name="zip" type="text" /></td></tr>
<tr><td align="right">负责人：</td><td><input name="principal" type="text" /></td></tr>
<tr><td align="right">电话/手机：</td><td><input name="phone_mobile" type="text" /></td></tr>
<tr><td align="right">传真：</td><td><input name="faxes" type="text" /></td></tr>
<tr><td align="right">电子邮件：</td><td><input name="eMail" type="text" /></td></tr>
<tr><td align="right">公司网址：</td><td><input name="web_addr" type="text" /></td></tr>
<tr><td align="right">营业执照（jpg/gif）：</td><td><input name="businessLicence" type="file" /></td></tr>
<tr><td align="right">法人证件（jpg/gif）：</td><td><input name="licence" type="file" /></td></tr>
</table>
<input type="submit" value="提交企业资料" />
</form>
<p><a href="[$DummyList$]login.aspx">已有帐号，登录</a> | <a href="[$DummyList$]Default.aspx">返回首页</a></p>
</body>
</html>')
GO

/* (8, 12) userReg.aspx: result of the registration; {$clew$} = the message */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 8, 12, 1, N'注册结果', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>会员注册</title>
</head>
<body>
<h2>会员注册</h2>
{$clew$}
</body>
</html>')
GO

/* (9, 10) Membercenter/CustomerLand.aspx and login.aspx: member login through CustomerLand.Login (password as upper-case MD5 hex) */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 10, 1, N'会员登录', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>会员登录</title>
<script type="text/javascript">
function hex_md5(s) {
    s = unescape(encodeURIComponent(s));
    var k = [], r = [7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21], w = [], i, j;
    for (i = 0; i < 64; i++) k[i] = Math.floor(Math.abs(Math.sin(i + 1)) * 4294967296) | 0;
    var n = ((s.length + 8) >> 6) + 1;
    for (i = 0; i < n * 16; i++) w[i] = 0;
    for (i = 0; i < s.length; i++) w[i >> 2] |= s.charCodeAt(i) << ((i % 4) * 8);
    w[i >> 2] |= 0x80 << ((i % 4) * 8);
    w[n * 16 - 2] = s.length * 8;
    var h = [0x67452301, 0xefcdab89, 0x98badcfe, 0x10325476];
    for (j = 0; j < w.length; j += 16) {
        var a = h[0], b = h[1], c = h[2], d = h[3];
        for (i = 0; i < 64; i++) {
            var f, g;
            if (i < 16) { f = (b & c) | (~b & d); g = i; }
            else if (i < 32) { f = (d & b) | (~d & c); g = (5 * i + 1) % 16; }
            else if (i < 48) { f = b ^ c ^ d; g = (3 * i + 5) % 16; }
            else { f = c ^ (b | ~d); g = (7 * i) % 16; }
            var t = d, x = (a + f + k[i] + w[j + g]) | 0, sh = r[(i >> 4) * 4 + i % 4];
            d = c; c = b; b = (b + ((x << sh) | (x >>> (32 - sh)))) | 0; a = t;
        }
        h[0] = (h[0] + a) | 0; h[1] = (h[1] + b) | 0; h[2] = (h[2] + c) | 0; h[3] = (h[3] + d) | 0;
    }
    var out = "";
    for (i = 0; i < 16; i++) out += ("0" + ((h[i >> 2] >>> ((i % 4) * 8)) & 255).toString(16)).slice(-2);
    return out;
}
/* shows the check-code row when the member settings ask for it (CustomerLand.Loginp) */
function Xsxs() {
    PelneLor.Web.Membercenter.CustomerLand.Loginp("", function (res) {
        if (res.value == "df") document.getElementById("yzmRow").style.display = "";
        if (res.value == "dj") document.getElementById("regLink").style.display = "none";
    });
}
function newCode() {
    document.getElementById("codeImg").src = "[$DummyList$]Membercenter/checkcode.aspx?t=" + new Date().getTime();
}
function memberLogin() {
    var name = document.getElementById("UserName").value, pwd = document.getElementById("Password").value;
    var msg = document.getElementById("loginMsg");
    if (name == "" || pwd == "") { msg.innerHTML = "请输入用户名和密码"; return false; }
    PelneLor.Web.Membercenter.CustomerLand.Login(name, hex_md5(pwd).toUpperCase(), document.getElementById("yzm").value, function (res) {
        if (res.error) msg.innerHTML = res.error.Message;
        else if (res.value == "") location.href = "[$DummyList$]Membercenter/index.aspx";
        else if (res.value == "yzcw") { msg.innerHTML = "验证码不正确"; newCode(); }
        else if (res.value == "cw") msg.innerHTML = "用户名或密码不正确";
        else msg.innerHTML = res.value;
    });
    return false;
}
</script>
</head>
<body>
<h2>会员登录</h2>
<form onsubmit="return memberLogin()">
<table>
<tr><td align="right">用户名：</td><td><input id="UserName" type="text" /></td></tr>
<tr><td align="right">密码：</td><td><input id="Password" type="password" /></td></tr>
<tr id="yzmRow" style="display:none"><td align="right">验证码：</td><td><input id="yzm" type="text" size="6" /> <img id="codeImg" src="[$DummyList$]Membercenter/checkcode.aspx" onclick="newCode()" alt="看不清，换一张" style="cursor:pointer" /></td></tr>
</table>
<input type="submit" value="登录" /> <span id="loginMsg" style="color:red"></span>
</form>
<p><a href="[$DummyList$]Membercenter/PwdFind.aspx">忘记密码？</a> <span id="regLink">| <a href="[$DummyList$]Reg.aspx">免费注册</a></span> | <a href="[$DummyList$]Default.aspx">返回首页</a></p>
</body>
</html>')
GO

/* (9, 18) Membercenter/PwdFind.aspx: user name -> question -> answer -> new password */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 18, 1, N'找回密码', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>找回密码</title>
<script type="text/javascript">
function postForm(data, callback) {
    var xhr = new XMLHttpRequest();
    xhr.open("POST", "[$DummyList$]Membercenter/PwdFind.aspx", true);
    xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    xhr.onreadystatechange = function () { if (xhr.readyState == 4) callback(xhr.responseText); };
    xhr.send(data);
}
function userName() { return encodeURIComponent(document.getElementById("pwdUser").value); }
function findQuestion() {
    if (document.getElementById("pwdUser").value.trim() == "") { document.getElementById("pwdMsg").innerHTML = "请输入用户名"; return false; }
    postForm("Option=UserName&parameter1=" + userName(), function (text) {
        if (text == "") { document.getElementById("pwdMsg").innerHTML = "没有这个用户，或该用户没有设置提示问题"; return; }
        document.getElementById("pwdMsg").innerHTML = "";
        document.getElementById("pwdQuestion").innerHTML = text;
        document.getElementById("step2").style.display = "";
    });
    return false;
}
function checkAnswer() {
    postForm("Option=Qu&parameter1=" + userName() + "&hd=" + encodeURIComponent(document.getElementById("pwdAnswer").value), function (text) {
        if (text != "OK") { document.getElementById("pwdMsg").innerHTML = "答案不正确"; return; }
        document.getElementById("pwdMsg").innerHTML = "";
        document.getElementById("step3").style.display = "";
    });
    return false;
}
function newPassword() {
    var pw = document.getElementById("pwdNew").value;
    if (pw == "" || pw != document.getElementById("pwdNew2").value) { document.getElementById("pwdMsg").innerHTML = "两次输入的新密码不一致"; return false; }
    postForm("Option=PW&parameter1=" + userName() + "&PW=" + encodeURIComponent(pw), function () {
        document.getElementById("pwdMsg").innerHTML = "新密码已设置，请<a href=\"[$DummyList$]login.aspx\">登录</a>";
    });
    return false;
}
</script>
</head>
<body>
<h2>找回密码</h2>
<form onsubmit="return findQuestion()">用户名：<input id="pwdUser" type="text" /> <input type="submit" value="下一步" /></form>
<form id="step2" style="display:none" onsubmit="return checkAnswer()">提示问题：<span id="pwdQuestion"></span><br />答案：<input id="pwdAnswer" type="text" /> <input type="submit" value="下一步" /></form>
<form id="step3" style="display:none" onsubmit="return newPassword()">新密码：<input id="pwdNew" type="password" /> 确认新密码：<input id="pwdNew2" type="password" /> <input type="submit" value="设置新密码" /></form>
<p id="pwdMsg" style="color:red"></p>
<p><a href="[$DummyList$]login.aspx">返回登录</a></p>
</body>
</html>')
GO

/* (4, 1) ShoppingCartFirst.aspx (also as ShoppingCart.aspx): the cart; {#ShoppingCartControl#} writes its products with
   a checkout link (去结算) per seller */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 4, 1, 1, N'购物车', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>我的购物车</title>
<style type="text/css">
ul.shop3, ul.shop4, ul.shop5 { list-style: none; margin: 0; padding: 0; clear: both; }
ul.shop3 li, ul.shop4 li { float: left; width: 10%; }
ul.shop5 a[href*="submitOrder.aspx"]:after { content: "去结算"; }
</style>
<script type="text/javascript">
function cartPost(data, callback) {
    var xhr = new XMLHttpRequest();
    xhr.open("POST", "[$DummyList$]ShoppingCartFirst.aspx", true);
    xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    xhr.onreadystatechange = function () { if (xhr.readyState == 4) callback(xhr.responseText); };
    xhr.send(data);
}
function showCart(html) {
    document.getElementById("cartItems").innerHTML = html;
    cartTotal();
}
function cartTotal() {
    cartPost("Option=SubmitOrders", function (text) { document.getElementById("cartTotal").innerHTML = text; });
}
/* a quantity box lost the focus: 0 takes the product out of the cart */
function UpdataShoppCart(count, id) {
    cartPost("Option=updates&proID=" + encodeURIComponent(id) + "&count=" + encodeURIComponent(count), showCart);
}
/* deletes the ticked products one after the other */
function AbuthDle() {
    var boxes = document.getElementsByName("ShoppCartID"), ids = [];
    for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
    if (ids.length == 0) { alert("请选择要删除的商品"); return; }
    var next = function (html) {
        if (ids.length == 0) { showCart(html); return; }
        cartPost("Option=del&PI=" + encodeURIComponent(ids.shift()), next);
    };
    next(null);
}
</script>
<script type="text/javascript" src="JS/DrawImage.js"></script></head>
<body>
<h2>我的购物车</h2>
<ul class="shop3"><li>选择</li><li>图片</li><li>商品名称</li><li>市场价</li><li>赠送积分</li><li>商城价</li><li>所需积分</li><li>数量</li><li>小计</li></ul>
<div id="cartItems">
{#ShoppingCartControl#}
</div>
<p style="clear:both">合计：<span id="cartTotal"></span> <a href="[$DummyList$]Default.aspx">继续购物</a></p>
<script type="text/javascript">cartTotal();</script>
</body>
</html>')
GO

/* (7, 9) Membercenter/submitOrder.aspx: consignee, payment, delivery and invoice; posts to Membercenter/getOrders.aspx */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 7, 9, 1, N'确认订单', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>确认订单</title>
<style type="text/css">
ul { list-style: none; padding: 0; }
ul.tliy_2_2 li, ul.tliy_4_2_1 li, ul.tliy_3_2 li { display: inline; margin-right: 10px; }
</style>
<script type="text/javascript">
function orderPost(data, callback) {
    var xhr = new XMLHttpRequest();
    xhr.open("POST", "[$DummyList$]Membercenter/submitOrder.aspx", true);
    xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    xhr.onreadystatechange = function () { if (xhr.readyState == 4) callback(xhr.responseText); };
    xhr.send(data);
}
/* province -> its cities, city -> its districts */
function Province(id) {
    orderPost("Option=Province&PrID=" + encodeURIComponent(id), function (html) { document.getElementById("City").innerHTML = html; document.getElementById("City2").innerHTML = ""; });
}
function Citys(id) {
    orderPost("Option=Citys&PrID=" + encodeURIComponent(id), function (html) { document.getElementById("City2").innerHTML = html; });
}
/* an address of the address book fills the consignee fields (Option=Consignee) */
function chooseLinkman(id) {
    orderPost("Option=Consignee&PrID=" + encodeURIComponent(id), function (html) { document.getElementById("consignee").innerHTML = html; });
}
function checkInputIsNull(id, message, tipId) {
    var empty = document.getElementById(id).value == "";
    document.getElementById(tipId).innerHTML = empty ? message : "";
    return !empty;
}
/* checkInputData([pattern,] id, message, tipId, required) */
function checkInputData(pattern, id, message, tipId, required) {
    if (typeof pattern == "string") { required = tipId; tipId = message; message = id; id = pattern; pattern = null; }
    var value = document.getElementById(id).value;
    var wrong = value == "" ? required : (pattern != null && !pattern.test(value));
    document.getElementById(tipId).innerHTML = wrong ? message : "";
    return !wrong;
}
/* bank transfer (Payment 1) or an online payment platform (Payment 2) */
function changePM(radio) {
    var node = radio;
    while (node != null && node.id != "onlinePay") node = node.parentNode;
    document.getElementById("Payment").value = node == null ? "1" : "2";
}
function chooseDeil(radio) {
    document.getElementById("deilverTip").innerHTML = "";
}
function changeIncrement(radio) {
    document.getElementById("invType").value = radio.value;
}
function isChosen(name) {
    var items = document.getElementsByName(name);
    for (var i = 0; i < items.length; i++) if (items[i].checked) return true;
    return false;
}
/* 结算: products priced in points (Integral) or coupons (DummyMoney) are listed, re-counted and paid through the page */
function checkedIds(name) {
    var items = document.getElementsByName(name), ids = [];
    for (var i = 0; i < items.length; i++) if (items[i].checked) ids.push(items[i].value);
    return ids.join(",");
}
function balanceList(option) {
    orderPost("Option=" + option + "&ProPutoutTyID=" + encodeURIComponent(document.getElementsByName("ShopMemberTypeID")[0].value) + "&ProPutoutID=" + encodeURIComponent(document.getElementsByName("ShopMemberID")[0].value) + "&OrderID=" + encodeURIComponent(document.getElementById("OrderID").value), function (html) { document.getElementById(option).innerHTML = html; });
}
function disIntegarlPro() { balanceList("Integral"); }
function disDummyMoneyPro() { balanceList("DummyMoney"); }
function cbPayment(name, divId) {
    orderPost("Option=" + name + "&strID=" + encodeURIComponent(checkedIds(name)), function (html) { document.getElementById(divId).innerHTML = html; });
}
function payBalance(option, name) {
    orderPost("Option=" + option + "&OrderID=" + encodeURIComponent(document.getElementById("OrderID").value) + "&PaymentID=" + encodeURIComponent(checkedIds(name)), function (text) { alert(text); });
}
function PaymentIntegral() { payBalance("PaymentIntegral", "IntegralPro"); }
function PaymentDummyMoney() { payBalance("PaymentDummyMoneys", "DummyMoneyPro"); }
function checkOrder() {
    var ok = checkInputIsNull("userName", "* 收货人姓名不能为空!", "ConsigneeName");
    ok = checkInputIsNull("userAddr", "* 收货地址不能为空!", "ConsigneeAddress") && ok;
    ok = checkInputIsNull("userPhone", "* 电话不能为空!", "ConsigneeTel") && ok;
    ok = checkInputIsNull("userZip", "* 邮政编码不能为空!", "zip") && ok;
    ok = checkInputIsNull("userEmail", "* 电子邮件不能为空!", "ConsigneeEMail") && ok;
    if (!isChosen("paymentMethod")) { document.getElementById("paymentTip").innerHTML = "请选择支付方式"; ok = false; }
    if (!isChosen("deilver")) { document.getElementById("deilverTip").innerHTML = "请选择配送方式"; ok = false; }
    return ok;
}
</script>
</head>
<body>
<h2>确认订单</h2>
<form method="post" action="[$DummyList$]Membercenter/getOrders.aspx" onsubmit="return checkOrder()">
<input type="hidden" name="ShopMemberID" value="{#ProPutoutID#}" />
<input type="hidden" name="ShopMemberTypeID" value="{#ProPutoutTyID#}" />
<h3>收货人信息</h3>
<!--$[*PelneLor_Linkman*]
{100 where(uUserID=''{#SessionID#}'') order<cConnectId asc>}
<label><input type="radio" name="ch" value="[cConnectId]" onclick="chooseLinkman(this.value)" />[cConnectName] [addr]</label><br />
$-->
<div id="consignee">{#ConsigneeInfo*0#}</div>
<h3>支付方式</h3>
<input type="hidden" name="Payment" id="Payment" value="1" />
<p>银行汇款：</p>
<div id="bankPay">
{#BackAccount#}
</div>
<p>在线支付：</p>
<div id="onlinePay">
{#online#}
</div>
<span id="paymentTip" style="color:red"></span>
<h3>配送方式</h3>
{#DeliverMode#}
<span id="deilverTip" style="color:red"></span>
<h3>发票</h3>
{#InvoiceType#}
<p>发票抬头：<label><input type="radio" name="invT" value="1" checked="checked" />个人</label> <label><input type="radio" name="invT" value="2" />单位</label> 单位名称：<input type="text" name="comp" /></p>
<p>增值税发票：单位名称 <input type="text" name="inc" /> 纳税人识别号 <input type="text" name="incN" /> 注册地址 <input type="text" name="incAddr" /> 注册电话 <input type="text" name="incPhone" /> 开户银行 <input type="text" name="incBank" /> 银行账户 <input type="text" name="incBankNum" /></p>
<input type="hidden" name="invType" id="invType" value="" />
<p>发票内容：<input type="text" name="InvoiceContent" /></p>
<h3>结算</h3>
{#StateBalances#}
<input type="submit" value="提交订单" />
</form>
</body>
</html>')
GO

/* (7, 10) Membercenter/Orders/payMethod.aspx: the payment methods */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 7, 10, 1, N'支付方式', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>支付方式</title>
</head>
<body>
<h2>支付方式</h2>
<ul>
<li>银行汇款：下单后按订单页上的银行帐号汇款。</li>
<li>在线支付：下单后在支付页面转到所选的在线支付平台。</li>
</ul>
<p><a href="[$DummyList$]ShoppingCartFirst.aspx">返回购物车</a></p>
</body>
</html>')
GO

/* (4, 2) Membercenter/PaymentPage.aspx: order number, amount and the online payment link */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 4, 2, 1, N'订单支付', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>订单支付</title>
</head>
<body>
<h2>订单已提交</h2>
<p>订单号：{$orderNum$}</p>
<p>应付金额：{$totolFee$} 元</p>
<p>在线支付：{$payMethod$}</p>
<p>选择银行汇款的，请按所选帐号汇款并在我的订单中告知。<a href="[$DummyList$]Membercenter/Dynamic/myOrderList.aspx">我的订单</a> | <a href="[$DummyList$]orderSearch.aspx">订单查询</a> | <a href="[$DummyList$]Default.aspx">返回首页</a></p>
</body>
</html>')
GO

/* (9, 23) orderSearch.aspx: looks an order up through Default.aspx (Option=ConMain) */
INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content])
VALUES (1, 9, 23, 1, N'订单查询', N'<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" />
<title>订单查询</title>
<script type="text/javascript">
function searchOrder() {
    var id = document.getElementById("OrderId").value;
    var result = document.getElementById("orderResult");
    if (/^\s*$/.test(id)) { result.innerHTML = "请输入订单号"; return false; }
    var xhr = new XMLHttpRequest();
    xhr.open("POST", "[$DummyList$]Default.aspx", true);
    xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    xhr.onreadystatechange = function () { if (xhr.readyState == 4) result.innerHTML = xhr.responseText; };
    xhr.send("Option=ConMain&OrderId=" + encodeURIComponent(id));
    return false;
}
</script>
</head>
<body>
<h2>订单查询</h2>
<form onsubmit="return searchOrder()">订单号：<input id="OrderId" type="text" /> <input type="submit" value="查询" /></form>
<p id="orderResult"></p>
<p><a href="[$DummyList$]Default.aspx">返回首页</a></p>
</body>
</html>')
GO
