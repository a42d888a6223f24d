<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" EnableEventValidation="false" Inherits="PelneLor.Web.Admin.Product.PromotionAdd" Title="促销活动" %>
<%@ Register TagPrefix="uc1" TagName="SelectProduct" Src="../Control/SelectProduct.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <a href="PromotionManager.aspx">促销活动</a> 》 编辑促销活动</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        // 享受赠品 shows the gift lists, cash off and discount show the amount box
        function SelectChangeIt(list) {
            document.getElementById("<%= activeList.ClientID %>").style.display = list.value == "1" ? "" : "none";
            document.getElementById("<%= someMethod.ClientID %>").style.display = list.value == "1" ? "none" : "";
        }
        // the chosen gifts are kept in gift_lb and, as "id,id,", in hidGiftInfo
        function addGift() {
            var from = document.getElementById("<%= gift_list.ClientID %>"), to = document.getElementById("<%= gift_lb.ClientID %>");
            var hid = document.getElementById("<%= hidGiftInfo.ClientID %>");
            if (hid.value == ",") hid.value = ""; // a promotion saved without gifts opens with ","
            for (var i = 0; i < from.options.length; i++) {
                var o = from.options[i];
                if (o.selected && ("," + hid.value).indexOf("," + o.value + ",") < 0) {
                    to.options.add(new Option(o.text, o.value));
                    hid.value += o.value + ",";
                }
            }
        }
        // the chosen list is posted unselected: its options added here are not among the control's items
        function clearChosen() { document.getElementById("<%= gift_lb.ClientID %>").selectedIndex = -1; }
        function removeGift() {
            var to = document.getElementById("<%= gift_lb.ClientID %>"), hid = document.getElementById("<%= hidGiftInfo.ClientID %>");
            for (var i = to.options.length - 1; i >= 0; i--) if (to.options[i].selected) to.remove(i);
            hid.value = "";
            for (var j = 0; j < to.options.length; j++) hid.value += to.options[j].value + ",";
        }
    </script>
    <table>
        <tr><td>活动名称：</td><td><asp:TextBox ID="PromName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="PromName" ErrorMessage="请输入活动名称" /></td></tr>
        <tr><td>促销商品：</td><td><uc1:SelectProduct ID="SelectProduct1" runat="server" /><asp:Label ID="Label1" runat="server" ForeColor="Red" /></td></tr>
        <tr><td>活动时间：</td><td><cc1:DatePicker ID="dpStart" runat="server" /> 至 <cc1:DatePicker ID="dpEnd" runat="server" /></td></tr>
        <tr><td>会员等级：</td><td><asp:CheckBoxList ID="cbUser" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td>最小消费金额：</td><td><asp:TextBox ID="MemberLevel" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="MemberLevel" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请输入正确的金额" Display="Dynamic" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="MemberLevel" ErrorMessage="请输入最小消费金额" Display="Dynamic" /></td></tr>
        <tr><td>最大消费金额：</td><td><asp:TextBox ID="TextBox3" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox3" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请输入正确的金额" Display="Dynamic" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="请输入最大消费金额" Display="Dynamic" /></td></tr>
        <tr><td>优惠方式：</td><td><asp:DropDownList ID="DropDownList2" runat="server" />
            <span id="someMethod" runat="server" style="display:none;">金额/折扣：<asp:TextBox ID="TextBox9" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="TextBox9" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请输入正确的数值" /></span></td></tr>
        <tr id="activeList" runat="server"><td>赠品：</td><td>
            <asp:HiddenField ID="hidGiftInfo" runat="server" />
            <asp:ListBox ID="gift_list" runat="server" SelectionMode="Multiple" Rows="6" />
            <input type="button" value="添加 &gt;&gt;" onclick="addGift()" /> <input type="button" value="&lt;&lt; 移除" onclick="removeGift()" />
            <asp:ListBox ID="gift_lb" runat="server" SelectionMode="Multiple" Rows="6" /></td></tr>
        <tr><td>活动说明：</td><td><asp:TextBox ID="TextBox8" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" OnClientClick="clearChosen()" /></td></tr>
    </table>
</asp:Content>
