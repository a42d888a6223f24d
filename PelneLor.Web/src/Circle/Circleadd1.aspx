<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Circle.Circleadd1" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>创建圈子</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
<tr><td>小圈子名称：</td><td><asp:TextBox ID="TextBox1" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写圈子名称" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox1" ValidationExpression="^[\s\S]{1,50}$" ErrorMessage="圈子名称不能超过50个字" Display="Dynamic" /></td></tr>
<tr><td>小圈子关键词：</td><td><asp:TextBox ID="TextBox4" runat="server" /></td></tr>
<tr><td>小圈子分类：</td><td><asp:DropDownList ID="DropDownList3" runat="server" /></td></tr>
<tr><td>地域：</td><td><asp:DropDownList ID="DropDownList4" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList4_SelectedIndexChanged" /> 省
    <asp:DropDownList ID="DropDownList5" runat="server" /></td></tr>
<tr><td>开放等级：</td><td><asp:RadioButtonList ID="kfdj" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="0" Selected="True">全公开</asp:ListItem><asp:ListItem Value="1">半公开</asp:ListItem><asp:ListItem Value="2">全封闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>加入方式：</td><td><asp:RadioButtonList ID="jrfs" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="0" Selected="True">自由加入</asp:ListItem><asp:ListItem Value="1">审批加入</asp:ListItem><asp:ListItem Value="2">邀请加入</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>标志图片：</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
<tr><td>圈子说明：</td><td><asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>圈子公告：</td><td><asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td colspan="2"><asp:Button ID="Button1" runat="server" Text="创建圈子" OnClick="Button1_Click" /> <a href="Circlelist.aspx">返回我的圈子</a></td></tr>
</table>
</form>
</body>
</html>
