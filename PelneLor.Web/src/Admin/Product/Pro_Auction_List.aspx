<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Auction_List" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>拍卖商品</title>
    <script type="text/javascript">
        function setpage(i) { location.href = "?Event=page&pageIndex=" + i; }
        function del(id, power) {
            if (power != "t") { alert("对不起，你没有删除拍卖项的权限！"); return; }
            if (confirm("确定删除该拍卖商品吗？")) PelneLor.Web.Admin.Product.Pro_Auction_List.GiftDel(id, function (res) { location.reload(); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 拍卖商品</div>
    <div id="opzone">
        <a href="Pro_Auction_Add.aspx">添加拍卖商品</a> <a href="Pro_DutchAuctionAdd.aspx">荷兰式拍卖</a>
        活动名称：<asp:TextBox ID="TextBox3" runat="server" Width="100" />
        商品名称：<asp:TextBox ID="TextBox4" runat="server" Width="100" />
        发布会员：<asp:TextBox ID="TextBox5" runat="server" Width="80" />
        发布者：<asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="0">管理员</asp:ListItem>
            <asp:ListItem Value="1">会员</asp:ListItem>
        </asp:DropDownList>
        时间：<cc1:DatePicker ID="dpStart" runat="server" /> 至 <cc1:DatePicker ID="dpEnd" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="搜索" OnClick="Button2_Click1" />
    </div>
    <asp:GridView ID="dg1" runat="server" AutoGenerateColumns="false" DataKeyNames="Auc_ID" EmptyDataText="暂无拍卖商品">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkItem" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Auc_ActName" HeaderText="活动名称" />
            <asp:BoundField DataField="Pro_Name" HeaderText="拍卖商品" />
            <asp:BoundField DataField="UserName" HeaderText="发布会员" />
            <asp:BoundField DataField="Auc_StartTime" HeaderText="开始时间" />
            <asp:BoundField DataField="Auc_EndTime" HeaderText="结束时间" />
            <asp:BoundField DataField="Auc_Price" HeaderText="起拍价" />
            <asp:BoundField DataField="Auc_PriceRange" HeaderText="加价幅度" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="Pro_Auction_Add.aspx?Pro_ID=<%# Eval("Auc_ID") %>">修改</a>
                    <a href="javascript:void(0)" onclick="del(<%# Eval("Auc_ID") %>, '<%# GetPowerStr("del") %>')">删除</a>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <% if (GetPowerStr("del") == "t") { %><asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button2_Click" OnClientClick="return confirm('确定删除选中的拍卖商品吗？')" /><% } %>
    <%= ps.navStr %>
    </form>
</body>
</html>
