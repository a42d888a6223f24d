<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_UnitList" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>商品单位</title>
    <script src="../style/Select.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 商品单位</div>
    <div id="opzone"><a href="Pro_Unit_Add.aspx">添加商品单位</a></div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ProU_ID" EmptyDataText="暂无商品单位">
        <Columns>
            <asp:BoundField DataField="ProU_Name" HeaderText="单位名称" />
            <asp:BoundField DataField="ProU_Order" HeaderText="排序" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="Pro_Unit_Add.aspx?id=<%# Eval("ProU_ID") %>">修改</a>
                    <%# GetPowerStr("del") == "t" ? "<a href=\"javascript:void(0)\" onclick=\"postOption('Pro_UnitList.aspx', 'del', '" + Eval("ProU_ID") + "', '确定删除该单位吗？')\">删除</a>" : "" %>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
