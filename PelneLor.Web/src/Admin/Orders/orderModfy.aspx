<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Orders.orderModfy" Title="修改订单" %>
<%@ Register TagPrefix="cc1" Namespace="CustomControls" Assembly="CustomControls" %>
<%@ Register TagPrefix="uc1" TagName="SelectProduct" Src="../Control/SelectProduct.ascx" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 改商品数量：失去焦点时经 AjaxPro 保存
        function change(txt, productId) {
            if (!/^[1-9]\d*$/.test(txt.value)) { alert('数量请填写正整数！'); return; }
            PelneLor.Web.Admin.Orders.orderModfy.UpdateProductNum(productId, '<%= Label1.Text %>', parseInt(txt.value, 10), function (res) { location.href = location.href; });
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 订单管理 》 修改订单 <asp:Label ID="Label13" runat="server" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>订单号：</td><td><asp:Label ID="Label1" runat="server" /></td><td>会员：</td><td><asp:Label ID="Label2" runat="server" /> <asp:HyperLink ID="myuser" runat="server" /></td></tr>
        <tr><td>送货时间：</td><td><asp:Label ID="Label4" runat="server" /></td><td>下单时间：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
        <tr><td>需开发票：</td><td><asp:Label ID="Label6" runat="server" /></td><td>已开发票：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
        <tr><td>订单状态：</td><td><asp:Label ID="Label8" runat="server" /></td><td>付款状态：</td><td><asp:Label ID="Label9" runat="server" /></td></tr>
        <tr><td>物流状态：</td><td><asp:Label ID="Label10" runat="server" /></td><td></td><td></td></tr>
        <tr><td>收货人：</td><td colspan="3"><asp:TextBox ID="TextBox1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写收货人" /></td></tr>
        <tr><td>电话：</td><td colspan="3"><asp:TextBox ID="TextBox2" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox2" ValidationExpression="[\d\-]+" ErrorMessage="电话格式不正确" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写电话" /></td></tr>
        <tr><td>地址：</td><td colspan="3"><asp:TextBox ID="TextBox3" runat="server" Columns="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="请填写地址" /></td></tr>
        <tr><td>邮编：</td><td colspan="3"><asp:TextBox ID="TextBox4" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox4" ValidationExpression="\d{6}" ErrorMessage="邮编为6位数字" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox4" ErrorMessage="请填写邮编" /></td></tr>
        <tr><td>Email：</td><td colspan="3"><asp:TextBox ID="TextBox5" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox5" ErrorMessage="请填写Email" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="TextBox5" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" /></td></tr>
        <tr><td>手机：</td><td colspan="3"><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
        <tr><td>送货时间：</td><td colspan="3"><cc1:DatePicker ID="shopDate" runat="server" /></td></tr>
        <tr><td>付款方式：</td><td><asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem Value="0">预付款支付</asp:ListItem>
                <asp:ListItem Value="1">银行汇款</asp:ListItem>
                <asp:ListItem Value="2">在线支付</asp:ListItem>
            </asp:DropDownList></td>
            <td>送货方式：</td><td><asp:DropDownList ID="DropDownList2" runat="server" /></td></tr>
        <tr><td>备注：</td><td colspan="3"><asp:TextBox ID="TextBox12" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
    </table>
    <table id="sInvoInfo" runat="server" border="1" cellspacing="0" cellpadding="3">
        <tr><td>发票号：</td><td><asp:Label ID="Label14" runat="server" /></td><td>发票类型：</td><td><asp:Label ID="Label15" runat="server" /></td></tr>
        <tr><td>开票人：</td><td><asp:Label ID="Label16" runat="server" /></td><td>发票抬头：</td><td><asp:Label ID="Label17" runat="server" /></td></tr>
        <tr><td>开票日期：</td><td><asp:Label ID="Label18" runat="server" /></td><td>发票金额：</td><td><asp:Label ID="Label21" runat="server" /></td></tr>
        <tr><td>发票内容：</td><td colspan="3"><asp:TextBox ID="TextBox13" runat="server" TextMode="MultiLine" Rows="3" Columns="50" ReadOnly="true" /></td></tr>
        <tr><td>录入人：</td><td><asp:Label ID="Label20" runat="server" /></td><td>录入时间：</td><td><asp:Label ID="Label22" runat="server" /></td></tr>
    </table>
    <h4>订单商品</h4>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:SQLConnString %>"
        SelectCommand="SELECT OrderId, ProductID, ProductName, UnitPrice, MarketPrice, Quantity FROM PelneLor_LineItem WHERE OrderId = @OrderId">
        <SelectParameters>
            <asp:QueryStringParameter Name="OrderId" QueryStringField="OrderID" Type="String" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false"
        OnRowUpdating="GridView1_RowUpdating" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting" OnDataBound="GridView1_DataBound">
        <Columns>
            <asp:TemplateField HeaderText="订单号">
                <ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("OrderId") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Bind("OrderId") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="商品编号">
                <ItemTemplate><%# Eval("ProductID") %><asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Bind("ProductID") %>' /></ItemTemplate>
                <EditItemTemplate><%# Eval("ProductID") %><asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Bind("ProductID") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="ProductName" HeaderText="商品名称" />
            <asp:BoundField DataField="UnitPrice" HeaderText="单价" />
            <asp:BoundField DataField="MarketPrice" HeaderText="市场价" />
            <asp:BoundField DataField="Quantity" HeaderText="数量" />
            <asp:TemplateField HeaderText="小计">
                <ItemTemplate><%# getTotalMoney(Eval("UnitPrice"), Eval("Quantity"), Eval("MarketPrice")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" EditText="改数量" DeleteText="删除" UpdateText="保存" CancelText="取消" />
        </Columns>
    </asp:GridView>
    <asp:Repeater ID="productInfo" runat="server" DataSourceID="SqlDataSource1" OnItemDataBound="productInfo_ItemDataBound">
        <HeaderTemplate><p>快速修改数量：</HeaderTemplate>
        <ItemTemplate>
            <%# Eval("ProductName") %>
            <asp:HiddenField ID="Pid" runat="server" Value='<%# Eval("ProductID") %>' />
            <asp:TextBox ID="quantity" runat="server" Width="40" Text='<%# Eval("Quantity") %>' />
            <asp:LinkButton ID="del" runat="server" Text="删除" CommandArgument='<%# Eval("ProductID") %>' OnClick="Del_Click" CausesValidation="false" />
        </ItemTemplate>
        <FooterTemplate></p></FooterTemplate>
    </asp:Repeater>
    <p>商品合计：<asp:Label ID="Label11" runat="server" /> 元；实付金额：<asp:Label ID="Label12" runat="server" /> 元；已收款：<%= outPrice %> 元</p>
    <p>添加商品：<uc1:SelectProduct ID="SelectProduct1" runat="server" />
        <asp:Button ID="add" runat="server" Text="保存订单并添加商品" OnClick="add_Click" />
        <asp:Button ID="Button1" runat="server" Text="返回订单信息" OnClick="Button1_Click" CausesValidation="false" />
    </p>
</asp:Content>
