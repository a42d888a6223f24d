<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.Channel_Class_Modify" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>修改栏目</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：<%= channelBar %> 》 修改栏目</div>
    <table>
        <tr>
            <td>所属频道：</td>
            <td><asp:TextBox ID="Class_Channel" runat="server" ReadOnly="true" /></td>
        </tr>
        <tr>
            <td>上级栏目：</td>
            <td><asp:TextBox ID="Class_Kind" runat="server" ReadOnly="true" />
                <asp:TextBox ID="Parent_ID" runat="server" ReadOnly="true" style="display:none" />
                <asp:TextBox ID="Class_Id" runat="server" ReadOnly="true" style="display:none" /></td>
        </tr>
        <tr>
            <td>栏目名称：</td>
            <td><asp:TextBox ID="Class_Name" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="Class_Name" ErrorMessage="请输入栏目名称" />
                <asp:Label ID="Class_Depth" runat="server" /></td>
        </tr>
        <tr>
            <td>栏目说明：</td>
            <td><asp:TextBox ID="Class_Des" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="modiBtn" runat="server" Text="修改" OnClick="modiBtn_Click" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
