<%-- STAND-IN for the Alipay online payment gateway, a billing service outside this program. It charges nothing and
     reports nothing back: it only answers that the payment did not take place, so the order stays unpaid.
     Membercenter/PaymentPage.aspx and Membercenter/Dynamic/myOrderPay3.aspx link here. --%>
<%@ Page Language="C#" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>在线支付</title></head>
<body>
<h2>在线支付（Alipay）</h2>
<p>订单号：<%= HttpUtility.HtmlEncode(Request.QueryString["orderID"]) %>，金额：<%= HttpUtility.HtmlEncode(Request.QueryString["proPrice"]) %> 元</p>
<p>未支付：在线支付平台不可用，没有扣款，订单仍为未付款。</p>
<p><a href="<%= ResolveUrl("~/Default.aspx") %>">返回首页</a></p>
</body>
</html>
