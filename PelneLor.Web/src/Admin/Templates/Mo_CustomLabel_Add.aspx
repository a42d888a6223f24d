<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.Templates.Mo_CustomLabel_Add" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>添加自定义标签</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 添加自定义标签&nbsp;&nbsp;<a href="Mo_CusLabelManage.aspx">[自定义标签管理]</a></div>
    <div id="msgDiv" runat="server">温馨提示：当前暂无任何标签类型！请先[<a href="CusLabelKind_Add.aspx" style="color:red">添加标签类型</a>]</div>
    <asp:Label ID="msg" runat="server" />
    <table>
        <tr>
            <td>标签名称：</td>
            <td>{@YX_<asp:TextBox ID="CusLabelName" runat="server" MaxLength="50" />}
                <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="CusLabelName" ErrorMessage="请输入标签名称" /></td>
        </tr>
        <tr>
            <td>标签类型：</td>
            <td><asp:DropDownList ID="CusLabelKind" runat="server" /></td>
        </tr>
        <tr>
            <td>模板方案：</td>
            <td><asp:DropDownList ID="TP_List" runat="server" /><asp:Label ID="msgkind" runat="server" /></td>
        </tr>
        <tr>
            <td>标签说明：</td>
            <td><asp:TextBox ID="CusLabelDes" runat="server" MaxLength="100" /></td>
        </tr>
        <tr>
            <td>标签内容：</td>
            <td><asp:TextBox ID="CusLabelContent" runat="server" TextMode="MultiLine" Rows="15" Columns="100" />
                <asp:RequiredFieldValidator ID="rfvContent" runat="server" ControlToValidate="CusLabelContent" ErrorMessage="请输入标签内容" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Label ID="msgbtn" runat="server" /><asp:Button ID="addBtn" runat="server" Text="添加" OnClick="addBtn_Click" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
