<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Templates.CusLabelKind_Add" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>标签类型</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：模板管理 》 自定义标签类型&nbsp;&nbsp;<a href="Mo_CusLabelManage.aspx">[自定义标签管理]</a></div>
    <asp:Label ID="msg" runat="server" />
    <div>
        类型名称：<asp:TextBox ID="CusLabelKindName" runat="server" MaxLength="50" />
        <asp:Button ID="addBtn" runat="server" Text="添加" OnClick="addBtn_Click" />
    </div>
    <asp:GridView ID="GridView_LabelKind" runat="server" AutoGenerateColumns="false" Width="100%"
        OnRowEditing="GridView_LabelKind_RowEditing" OnRowDeleting="GridView_LabelKind_RowDeleting"
        OnRowUpdating="GridView_LabelKind_RowUpdating" OnRowCancelingEdit="GridView_LabelKind_RowCancelingEdit"
        OnRowDataBound="GridView_LabelKind_RowDataBound">
        <Columns>
            <asp:BoundField DataField="CusLabelKind_Name" HeaderText="类型名称" />
            <asp:HyperLinkField DataNavigateUrlFields="CusLabelKind_ID" DataNavigateUrlFormatString="Mo_CusLabelManage.aspx?LabelKindID={0}" Text="查看标签" HeaderText="标签" />
            <asp:BoundField DataField="CusLabelKind_Date" HeaderText="更新时间" ReadOnly="true" />
            <asp:CommandField ShowEditButton="true" HeaderText="修改" EditText="修改" UpdateText="更新" CancelText="取消" />
            <asp:CommandField ShowDeleteButton="true" HeaderText="删除" DeleteText="删除" />
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
