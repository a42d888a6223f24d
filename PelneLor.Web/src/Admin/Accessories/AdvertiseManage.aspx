<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Accessories.AdvertiseManage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>广告管理</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <div class="optitle">当前位置：管理首页 》 广告管理 》 添加/修改广告 &nbsp; <a href="AdvertiseManagelist.aspx">返回广告列表</a></div>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>广告名称：</td><td><asp:TextBox ID="txtggmc" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtggmc" ErrorMessage="请填写广告名称" Display="Dynamic" /></td></tr>
        <tr><td>广告类型：</td><td>
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="AdType" Text="图片/动画" Checked="true" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" CausesValidation="false" />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="AdType" Text="漂浮图片" AutoPostBack="true" OnCheckedChanged="RadioButton2_CheckedChanged" CausesValidation="false" />
            <asp:RadioButton ID="RadioButton3" runat="server" GroupName="AdType" Text="浮动文字" AutoPostBack="true" OnCheckedChanged="RadioButton3_CheckedChanged" CausesValidation="false" />
            <asp:RadioButton ID="RadioButton4" runat="server" GroupName="AdType" Text="系统广告" AutoPostBack="true" OnCheckedChanged="RadioButton4_CheckedChanged" CausesValidation="false" /></td></tr>
    </table>
    <asp:Panel ID="Panel1" runat="server">
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><td>上传图片：</td><td><asp:FileUpload ID="FileUpload1" runat="server" />
                <asp:Button ID="Button4" runat="server" Text="上传" OnClick="Button4_Click" CausesValidation="false" />
                <asp:Button ID="Button5" runat="server" Text="删除最后一张" OnClick="Button5_Click" CausesValidation="false" /></td></tr>
            <tr><td>图片地址：</td><td><asp:TextBox ID="txtcdz" runat="server" Width="400" /> 多张用“|”分开</td></tr>
            <tr><td>宽 × 高：</td><td><asp:TextBox ID="txttk" runat="server" Width="60" /> × <asp:TextBox ID="txttg" runat="server" Width="60" /> 像素
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txttk" ValidationExpression="^\d+$" ErrorMessage="宽度须为数字" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txttg" ValidationExpression="^\d+$" ErrorMessage="高度须为数字" Display="Dynamic" /></td></tr>
            <tr><td>链接地址：</td><td><asp:TextBox ID="txtljdz" runat="server" Width="300" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtljdz" ValidationExpression="^https?://.+$" ErrorMessage="链接地址须以 http:// 开头" Display="Dynamic" /></td></tr>
            <tr><td>链接提示：</td><td><asp:TextBox ID="txtljts" runat="server" /></td></tr>
            <tr><td>打开方式：</td><td><asp:RadioButtonList ID="lx" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Selected="True">新窗口</asp:ListItem><asp:ListItem Value="1">原窗口</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>广告简介：</td><td><asp:TextBox ID="txtggjj" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server" Visible="false">
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><td>漂浮图片：</td><td><asp:FileUpload ID="FileUpload2" runat="server" /></td></tr>
            <tr><td>宽 × 高：</td><td><asp:TextBox ID="txtdk" runat="server" Width="60" /> × <asp:TextBox ID="txtdg" runat="server" Width="60" /> 像素
                <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtdk" ValidationExpression="^\d+$" ErrorMessage="宽度须为数字" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtdg" ValidationExpression="^\d+$" ErrorMessage="高度须为数字" Display="Dynamic" /></td></tr>
            <tr><td>打开方式：</td><td><asp:RadioButtonList ID="lxt" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Selected="True">新窗口</asp:ListItem><asp:ListItem Value="1">原窗口</asp:ListItem></asp:RadioButtonList></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="Panel3" runat="server" Visible="false">
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><td>文字内容：</td><td><asp:TextBox ID="txtgglr" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="Panel4" runat="server" Visible="false">
        <table border="1" cellspacing="0" cellpadding="3">
            <tr><td>上传图片：</td><td><asp:FileUpload ID="FileUpload3" runat="server" />
                <asp:Button ID="Button6" runat="server" Text="上传" OnClick="Button6_Click" CausesValidation="false" />
                <asp:Button ID="Button7" runat="server" Text="删除最后一张" OnClick="Button7_Click" CausesValidation="false" /></td></tr>
            <tr><td>图片地址：</td><td><asp:TextBox ID="txtcdz0" runat="server" Width="400" /> 多张用“|”分开</td></tr>
            <tr><td>宽 × 高：</td><td><asp:TextBox ID="txttk0" runat="server" Width="60" /> × <asp:TextBox ID="txttg0" runat="server" Width="60" /> 像素
                <asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txttk0" ValidationExpression="^\d+$" ErrorMessage="宽度须为数字" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txttg0" ValidationExpression="^\d+$" ErrorMessage="高度须为数字" Display="Dynamic" /></td></tr>
            <tr><td>链接地址：</td><td><asp:TextBox ID="txtljdz0" runat="server" Width="300" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="txtljdz0" ValidationExpression="^https?://.+$" ErrorMessage="链接地址须以 http:// 开头" Display="Dynamic" /></td></tr>
            <tr><td>链接提示：</td><td><asp:TextBox ID="txtljts0" runat="server" /></td></tr>
            <tr><td>打开方式：</td><td><asp:RadioButtonList ID="lx0" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Selected="True">新窗口</asp:ListItem><asp:ListItem Value="1">原窗口</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>广告简介：</td><td><asp:TextBox ID="txtggjj0" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        </table>
    </asp:Panel>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>权重：</td><td><asp:TextBox ID="txtqz" runat="server" Width="60" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtqz" ValidationExpression="^\d+$" ErrorMessage="权重须为数字" Display="Dynamic" /></td></tr>
        <tr><td>浏览数：</td><td><asp:CheckBox ID="CheckBox1" runat="server" Text="限制浏览数" /> <asp:TextBox ID="txtlls" runat="server" Width="60" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtlls" ValidationExpression="^\d+$" ErrorMessage="浏览数须为数字" Display="Dynamic" /></td></tr>
        <tr><td>点击数：</td><td><asp:CheckBox ID="CheckBox2" runat="server" Text="限制点击数" /> <asp:TextBox ID="txtdjs" runat="server" Width="60" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtdjs" ValidationExpression="^\d+$" ErrorMessage="点击数须为数字" Display="Dynamic" /></td></tr>
        <tr><td>过期时间：</td><td><cc1:DatePicker ID="dpStart" runat="server" /></td></tr>
        <tr><td>有效：</td><td><asp:CheckBox ID="CheckBox3" runat="server" Text="有效" Checked="true" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存广告" OnClick="Button2_Click" />
            <asp:Button ID="Button3" runat="server" Text="重填" OnClick="Button3_Click" CausesValidation="false" /></td></tr>
    </table>
    </form>
</body>
</html>
