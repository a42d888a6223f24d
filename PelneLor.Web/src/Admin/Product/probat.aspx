<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Probat" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>批量编辑商品</title>
    <script src="../style/Select.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 商品管理 》 批量编辑 》 <asp:Label ID="titleLab" runat="server" Text="第一步：选择要编辑的商品" /></div>
    <asp:HiddenField ID="idlist" runat="server" />
    <asp:Panel ID="Panel1" runat="server">
        <div>
            特殊属性：<asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem>热卖</asp:ListItem><asp:ListItem>推荐</asp:ListItem><asp:ListItem>特价</asp:ListItem><asp:ListItem>促销</asp:ListItem><asp:ListItem>新品</asp:ListItem><asp:ListItem>首页</asp:ListItem></asp:CheckBoxList>
            指定：<asp:CheckBoxList ID="CheckBoxList2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem>商城</asp:ListItem><asp:ListItem>店铺</asp:ListItem></asp:CheckBoxList><br />
            销量：<asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="-1" Selected="True">不限</asp:ListItem><asp:ListItem Value="SaleNum1">有销量</asp:ListItem><asp:ListItem Value="SaleNum0">无销量</asp:ListItem><asp:ListItem Value="SaleNum2">缺货</asp:ListItem></asp:RadioButtonList>
            分类：<asp:DropDownList ID="DropDownList5" runat="server"><asp:ListItem Value="0">全部分类</asp:ListItem></asp:DropDownList>
            <asp:DropDownList ID="DropDownList4" runat="server">
                <asp:ListItem Value="Name">商品名称</asp:ListItem><asp:ListItem Value="NO">货号</asp:ListItem><asp:ListItem Value="MOdel">型号</asp:ListItem><asp:ListItem Value="KeyWord">关键字</asp:ListItem></asp:DropDownList>
            <asp:TextBox ID="TextBox2" runat="server" />
            <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
            <asp:Label ID="wheremsg" runat="server" />
        </div>
        <asp:Repeater ID="Productlists" runat="server">
            <HeaderTemplate>
                <table border="1" cellspacing="0">
                    <tr><th><input type="checkbox" onclick="checkAll(this, 'proID')" /></th><th>编号</th><th>商品名称</th><th>分类</th><th>状态</th><th>指定</th><th>商城价</th><th>库存</th><th>单位</th><th>发布人</th></tr>
            </HeaderTemplate>
            <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="proID" value="<%# Eval("Pro_ID") %>" /></td>
                        <td><%# Eval("Pro_ID") %></td>
                        <td><%# Eval("Pro_Name") %></td>
                        <td><%# className(Convert.ToString(Eval("Pro_CID"))) %></td>
                        <td><%# Eval("Pro_reLabel") %></td>
                        <td><%# Eval("Pro_Label") %></td>
                        <td><%# Eval("Pro_ShopPrice") %></td>
                        <td><%# Eval("Pro_Stock") %></td>
                        <td><%# Eval("ProU_Name") %></td>
                        <td><%# Eval("PutoutName") %></td>
                    </tr>
            </ItemTemplate>
            <FooterTemplate></table></FooterTemplate>
        </asp:Repeater>
        <uc1:PageNavigator ID="PageNavigator1" runat="server" />
        选中的商品（不选则为查询到的全部商品）：
        <asp:Button ID="Button1" runat="server" Text="下一步" OnClick="Button1_Click" OnClientClick="document.getElementById('idlist').value = checkedValues('proID');" />
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server" Visible="false">
        <div>要编辑的商品：<asp:Label ID="Label1" runat="server" /></div>
        <asp:CheckBoxList ID="CheckBoxList3" runat="server" RepeatColumns="5">
            <asp:ListItem Value="1">库存地区</asp:ListItem><asp:ListItem Value="2">商品单位</asp:ListItem><asp:ListItem Value="3">型号</asp:ListItem>
            <asp:ListItem Value="4">关键字</asp:ListItem><asp:ListItem Value="5">价格与销售方式</asp:ListItem><asp:ListItem Value="7">会员价格</asp:ListItem>
            <asp:ListItem Value="8">虚拟货币</asp:ListItem><asp:ListItem Value="9">赠送积分</asp:ListItem><asp:ListItem Value="10">特殊属性</asp:ListItem>
            <asp:ListItem Value="11">库存</asp:ListItem><asp:ListItem Value="12">浏览次数</asp:ListItem><asp:ListItem Value="13">自动上架</asp:ListItem>
            <asp:ListItem Value="15">指定</asp:ListItem><asp:ListItem Value="16">允许评论</asp:ListItem></asp:CheckBoxList>
        <asp:Button ID="Button5" runat="server" Text="上一步" OnClick="Button5_Click" />
        <asp:Button ID="Button3" runat="server" Text="下一步" OnClick="Button3_Click" />
    </asp:Panel>
    <asp:Panel ID="Panel3" runat="server" Visible="false">
        <div><asp:Label ID="Label2" runat="server" /> <asp:Label ID="Label3" runat="server" /></div>
        <table id="Pro0" runat="server">
            <tr id="attr1" runat="server"><td>库存地区：</td><td><span id="showClassTF" runat="server"><asp:TextBox ID="tbAddress" runat="server" /><asp:HiddenField ID="ClassID" runat="server" /></span></td></tr>
            <tr id="attr2" runat="server"><td>商品单位：</td><td><asp:DropDownList ID="ddlProU_ID" runat="server" /></td></tr>
            <tr id="attr3" runat="server"><td>型号：</td><td><asp:TextBox ID="txtPro_MOdel" runat="server" /></td></tr>
            <tr id="attr4" runat="server"><td>关键字：</td><td><asp:TextBox ID="txtPro_KeyWord" runat="server" /></td></tr>
            <tr id="attr5" runat="server"><td>市场价：</td><td><asp:TextBox ID="txtPro_MarketPrice" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPro_MarketPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
            <tr id="showpromethod" runat="server"><td>销售方式：</td><td><asp:DropDownList ID="ddlSaleType" runat="server">
                <asp:ListItem Value="1">现金购买</asp:ListItem><asp:ListItem Value="2">积分兑换</asp:ListItem><asp:ListItem Value="3">现金加积分</asp:ListItem></asp:DropDownList>
                商城价：<asp:TextBox ID="txtPro_ShopPrice" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtPro_ShopPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" />
                积分价：<asp:TextBox ID="txtPro_IntegralPrice" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPro_IntegralPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
            <tr id="attr7" runat="server"><td>会员价格：</td><td><%= rankPriceList %></td></tr>
            <tr id="attr8" runat="server"><td>虚拟货币：</td><td><asp:TextBox ID="txtPro_VirtualCurrencies" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtPro_VirtualCurrencies" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
            <tr id="attr9" runat="server"><td>赠送积分：</td><td><asp:TextBox ID="txtPro_Integral" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtPro_Integral" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字" /></td></tr>
            <tr id="attr10" runat="server"><td>特殊属性：</td><td><asp:CheckBoxList ID="cblPro_State" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem>热卖</asp:ListItem><asp:ListItem>推荐</asp:ListItem><asp:ListItem>特价</asp:ListItem><asp:ListItem>促销</asp:ListItem><asp:ListItem>新品</asp:ListItem><asp:ListItem>首页</asp:ListItem></asp:CheckBoxList></td></tr>
            <tr id="attr11" runat="server"><td>库存：</td><td><asp:TextBox ID="TextBox3" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="TextBox3" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
            <tr id="attr12" runat="server"><td>浏览次数：</td><td><asp:TextBox ID="TextBox4" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="TextBox4" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
            <tr id="showproauto" runat="server"><td>自动上架：</td><td><cc1:DatePicker ID="dpDate" runat="server" /> 上架数量：<asp:TextBox ID="TextBox5" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="TextBox5" ValidationExpression="\d+" ErrorMessage="请输入整数" /></td></tr>
            <tr id="attr15" runat="server"><td>指定：</td><td><asp:CheckBoxList ID="CheckBoxList5" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem>商城</asp:ListItem><asp:ListItem>店铺</asp:ListItem></asp:CheckBoxList></td></tr>
            <tr id="attr16" runat="server"><td>允许评论：</td><td><asp:CheckBox ID="CheckBox1" runat="server" Text="允许" /></td></tr>
        </table>
        <asp:Button ID="Button6" runat="server" Text="上一步" OnClick="Button6_Click" CausesValidation="false" />
        <asp:Button ID="Button4" runat="server" Text="提交修改" OnClick="Button4_Click" />
    </asp:Panel>
    </form>
</body>
</html>
