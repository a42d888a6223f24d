<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Control.System_Manage" %>
<table>
    <tr><th colspan="2">网站信息</th></tr>
    <tr><td>网站名称：</td><td><asp:TextBox ID="tbSiteName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbSiteName" ErrorMessage="请输入网站名称" /></td></tr>
    <tr><td>网站地址：</td><td><asp:TextBox ID="tbSiteURL" runat="server" Width="300" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbSiteURL" ErrorMessage="请输入网站地址" /></td></tr>
    <tr><td>关键字：</td><td><asp:TextBox ID="tbKey" runat="server" Width="300" /></td></tr>
    <tr><td>网站描述：</td><td><asp:TextBox ID="tbDescription" runat="server" Width="300" /></td></tr>
    <tr><td>版权信息：</td><td><asp:TextBox ID="tbCopyright" runat="server" Width="300" /></td></tr>
    <tr><td>备案号：</td><td><asp:TextBox ID="tbICP" runat="server" /></td></tr>
    <tr><td>电子邮件：</td><td><asp:TextBox ID="tbEmail" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="tbEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*" ErrorMessage="邮件格式不正确" /></td></tr>
    <tr><td>地址：</td><td><asp:TextBox ID="tbAddress" runat="server" Width="300" /></td></tr>
    <tr><td>电话：</td><td><asp:TextBox ID="tbTel" runat="server" /></td></tr>
    <tr><td>传真：</td><td><asp:TextBox ID="tbFax" runat="server" /></td></tr>
    <tr><td>手机：</td><td><asp:TextBox ID="tbPhone" runat="server" /></td></tr>
    <tr><td>发送短信的手机：</td><td><asp:TextBox ID="tbOperationPhone" runat="server" /></td></tr>
    <tr><td>邮政编码：</td><td><asp:TextBox ID="tbCode" runat="server" /></td></tr>
    <tr><th colspan="2">开关</th></tr>
    <tr><td>网站状态：</td><td><asp:RadioButtonList ID="rbSiteOnOff" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Selected="True">开放</asp:ListItem><asp:ListItem Value="1">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>关闭说明：</td><td><asp:TextBox ID="tbOnOffExplain" runat="server" Width="300" /></td></tr>
    <tr><td>论坛状态：</td><td><asp:RadioButtonList ID="cbBssOnOff" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Selected="True">开放</asp:ListItem><asp:ListItem Value="1">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>论坛关闭说明：</td><td><asp:TextBox ID="tbBbsExplain" runat="server" Width="300" /></td></tr>
    <tr><td>统计代码：</td><td><asp:TextBox ID="tbStatisticalCode" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>访问模式：</td><td><asp:RadioButtonList ID="rbVisitorMode" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Selected="True">动态</asp:ListItem><asp:ListItem Value="1">静态</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><th colspan="2">会员注册</th></tr>
    <tr><td>允许注册：</td><td><asp:RadioButtonList ID="rbregion" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>注册需审核：</td><td><asp:RadioButtonList ID="rbAuditing" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>注册发送邮件：</td><td><asp:RadioButtonList ID="rbWhetherSendEmail" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>找回密码：</td><td><asp:RadioButtonList ID="rbRetakePass" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Selected="True">邮件</asp:ListItem><asp:ListItem Value="1">问题</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>注册赠送虚拟币：</td><td><asp:RadioButtonList ID="rbPresenterDummyValuta" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>赠送数量：</td><td><asp:TextBox ID="tbDummyCount" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbDummyCount" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
    <tr><td>赠送期限：</td><td><cc1:DatePicker ID="dpDummyStart" runat="server" /> 至 <cc1:DatePicker ID="dpDummyEnd" runat="server" /></td></tr>
    <tr><td>注册赠送积分：</td><td><asp:RadioButtonList ID="rbWhetherSorce" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>赠送积分：</td><td><asp:TextBox ID="tbSorceCount" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="tbSorceCount" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
    <tr><td>赠送期限：</td><td><cc1:DatePicker ID="dpSroceStart" runat="server" /> 至 <cc1:DatePicker ID="dpSroceEnd" runat="server" /></td></tr>
    <tr><th colspan="2">水印</th></tr>
    <tr><td>文字水印：</td><td><asp:RadioButtonList ID="rbWhetherWatermark" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0" Selected="True">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>水印文字：</td><td><asp:TextBox ID="tbWatermarkWord" runat="server" /></td></tr>
    <tr><td>文字水印位置：</td><td><asp:RadioButtonList ID="rbWatermarkposition" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">左上</asp:ListItem><asp:ListItem Value="2">中上</asp:ListItem><asp:ListItem Value="3">右上</asp:ListItem>
        <asp:ListItem Value="4">左中</asp:ListItem><asp:ListItem Value="5">中间</asp:ListItem><asp:ListItem Value="6">右中</asp:ListItem>
        <asp:ListItem Value="7">左下</asp:ListItem><asp:ListItem Value="8">中下</asp:ListItem><asp:ListItem Value="9" Selected="True">右下</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>图片水印：</td><td><asp:RadioButtonList ID="rbWatermarkpic" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0" Selected="True">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>图片水印位置：</td><td><asp:RadioButtonList ID="rbPicWatermarkPosition" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">左上</asp:ListItem><asp:ListItem Value="2">中上</asp:ListItem><asp:ListItem Value="3">右上</asp:ListItem>
        <asp:ListItem Value="4">左中</asp:ListItem><asp:ListItem Value="5">中间</asp:ListItem><asp:ListItem Value="6">右中</asp:ListItem>
        <asp:ListItem Value="7">左下</asp:ListItem><asp:ListItem Value="8">中下</asp:ListItem><asp:ListItem Value="9" Selected="True">右下</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>图片透明度：</td><td><asp:TextBox ID="tbDiaphaneity" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="tbDiaphaneity" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
    <tr><th colspan="2">商品与订单</th></tr>
    <tr><td>市场价比例：</td><td><asp:TextBox ID="tbMarkPrice" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="tbMarkPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
    <tr><td>消费积分名称：</td><td><asp:TextBox ID="tbConsumeValutaName" runat="server" /></td></tr>
    <tr><td>商品编号前缀：</td><td><asp:TextBox ID="tbNumberPrefix" runat="server" /></td></tr>
    <tr><td>商品评论权限：</td><td><asp:CheckBoxList ID="cbObserverPurview" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Selected="True">所有人</asp:ListItem><asp:ListItem Value="1">会员</asp:ListItem></asp:CheckBoxList></td></tr>
    <tr><td>新订单提醒：</td><td><asp:RadioButtonList ID="rbWhetherUnlockawoke" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>缓存时间（分钟）：</td><td><asp:TextBox ID="tbCacheTime" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="tbCacheTime" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
    <tr><td>允许游客购买：</td><td><asp:RadioButtonList ID="rbWhetherBuy" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>下单后通知：</td><td><asp:RadioButtonList ID="rbSendInfoOrderfrom" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>付款后通知：</td><td><asp:RadioButtonList ID="rbSendDrawee" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>发货后通知：</td><td><asp:RadioButtonList ID="rbSendConsigner" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /> <asp:Label ID="Label1" runat="server" ForeColor="Red" /></td></tr>
</table>
