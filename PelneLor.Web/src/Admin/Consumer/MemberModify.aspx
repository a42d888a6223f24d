<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.MemberModify" Title="修改会员" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 修改会员</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        // called after a region list posts back (Pa(3)): the form is one page, so it shows the region lists again
        function Pa(n) { document.getElementById('<%= DropDownList2.ClientID %>').scrollIntoView(); }
    </script>
    <asp:ValidationSummary ID="ValidationSummary2" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <table class="tableframe">
        <tr><td colspan="2"><b>基本信息</b></td></tr>
        <tr><td>会员等级：</td><td><asp:DropDownList ID="DropDownList1" runat="server" DataTextField="Rank_name" DataValueField="Rank_ID" /></td></tr>
        <tr><td>用户名：</td><td><asp:Label ID="Label1" runat="server" /><asp:HiddenField ID="HiddenField1" runat="server" /></td></tr>
        <tr><td>新密码：</td><td><asp:TextBox ID="TextBox10" runat="server" TextMode="Password" /> (不修改请留空)</td></tr>
        <tr><td>密码问题：</td><td><asp:TextBox ID="uFindQuestion" runat="server" /></td></tr>
        <tr><td>问题答案：</td><td><asp:TextBox ID="uFindAnswer" runat="server" /></td></tr>
        <tr><td>电子邮件：</td><td><asp:TextBox ID="uUserEmail" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="uUserEmail" ErrorMessage="请输入电子邮件" Text="*" />
            <asp:RegularExpressionValidator ID="uUE_rev" runat="server" ControlToValidate="uUserEmail" ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="电子邮件格式不正确" Text="*" /></td></tr>
        <tr><td>账户状态：</td><td><asp:CheckBox ID="uUserState" runat="server" Text="正常" /></td></tr>
        <tr><td>头像：</td><td><asp:Image ID="Image1" runat="server" /><asp:FileUpload ID="userImgFU" runat="server" />
            高 <asp:TextBox ID="imgH" runat="server" Width="40" />
            <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="imgH" Type="Integer" MinimumValue="0" MaximumValue="1000" ErrorMessage="头像高度为0-1000的整数" Text="*" />
            宽 <asp:TextBox ID="imgW" runat="server" Width="40" />
            <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="imgW" Type="Integer" MinimumValue="0" MaximumValue="1000" ErrorMessage="头像宽度为0-1000的整数" Text="*" /></td></tr>
        <tr><td>个性签名：</td><td><asp:TextBox ID="uIdiograph" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td colspan="2"><b>联系信息</b></td></tr>
        <tr><td>真实姓名：</td><td><asp:TextBox ID="cTrueName" runat="server" /></td></tr>
        <tr><td>称谓：</td><td><asp:TextBox ID="cPrefixal" runat="server" /></td></tr>
        <tr><td>地区：</td><td>
            <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
            <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" />
            <asp:DropDownList ID="DropDownList4" runat="server" /></td></tr>
        <tr><td>联系地址：</td><td><asp:TextBox ID="cAddrInfo" runat="server" Width="300" /></td></tr>
        <tr><td>办公电话：</td><td><asp:TextBox ID="cOfficePhone" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="cOfficePhone" ValidationExpression="^[\d-]{7,20}$" ErrorMessage="办公电话格式不正确" Text="*" /></td></tr>
        <tr><td>家庭电话：</td><td><asp:TextBox ID="cHomePhone" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="cHomePhone" ValidationExpression="^[\d-]{7,20}$" ErrorMessage="家庭电话格式不正确" Text="*" /></td></tr>
        <tr><td>手机：</td><td><asp:TextBox ID="cMobilePhone" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="cMobilePhone" ValidationExpression="^\d{11}$" ErrorMessage="手机号码格式不正确" Text="*" /></td></tr>
        <tr><td>传真：</td><td><asp:TextBox ID="cFaxNumber" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="cFaxNumber" ValidationExpression="^[\d-]{7,20}$" ErrorMessage="传真格式不正确" Text="*" /></td></tr>
        <tr><td>小灵通：</td><td><asp:TextBox ID="cPHSNumber" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="cPHSNumber" ValidationExpression="^[\d-]{7,20}$" ErrorMessage="小灵通格式不正确" Text="*" /></td></tr>
        <tr><td>邮编：</td><td><asp:TextBox ID="tbPost" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="tbPost" ValidationExpression="^\d{6}$" ErrorMessage="邮编为6位数字" Text="*" /></td></tr>
        <tr><td>个人主页：</td><td><asp:TextBox ID="cPersonIndex" runat="server" />
            <asp:RegularExpressionValidator ID="uhp_rev" runat="server" ControlToValidate="cPersonIndex" ValidationExpression="^https?://\S+$" ErrorMessage="个人主页格式不正确" Text="*" /></td></tr>
        <tr><td>QQ：</td><td><asp:TextBox ID="cQQNumber" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="cQQNumber" ValidationExpression="^\d{5,12}$" ErrorMessage="QQ号码格式不正确" Text="*" /></td></tr>
        <tr><td>MSN：</td><td><asp:TextBox ID="cMSNNumber" runat="server" /></td></tr>
        <tr><td>ICQ：</td><td><asp:TextBox ID="cICQNumber" runat="server" /></td></tr>
        <tr><td>UC：</td><td><asp:TextBox ID="cUCNumber" runat="server" /></td></tr>
        <tr><td colspan="2"><b>个人信息</b></td></tr>
        <tr><td>证件类型：</td><td><asp:DropDownList ID="pPapersType" runat="server">
                <asp:ListItem>身份证</asp:ListItem><asp:ListItem>护照</asp:ListItem><asp:ListItem>军官证</asp:ListItem></asp:DropDownList>
            证件号码 <asp:TextBox ID="TextBox8" runat="server" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox8" Operator="DataTypeCheck" Type="String" ErrorMessage="证件号码格式不正确" Text="*" /></td></tr>
        <tr><td>生日：</td><td><cc1:DatePicker ID="pBirthday" runat="server" /></td></tr>
        <tr><td>民族：</td><td><asp:TextBox ID="pNation" runat="server" /></td></tr>
        <tr><td>性别：</td><td><asp:RadioButtonList ID="pSex" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem><asp:ListItem Value="2">保密</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>籍贯：</td><td><asp:TextBox ID="pAH" runat="server" /></td></tr>
        <tr><td>学历：</td><td><asp:DropDownList ID="pEB" runat="server">
                <asp:ListItem>小学</asp:ListItem><asp:ListItem>中学</asp:ListItem><asp:ListItem>职中</asp:ListItem><asp:ListItem>高中</asp:ListItem><asp:ListItem>专科</asp:ListItem><asp:ListItem>高职</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>研究生</asp:ListItem><asp:ListItem>博士生</asp:ListItem><asp:ListItem>其它</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>婚姻状况：</td><td><asp:RadioButtonList ID="pMarriage" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Selected="True">未婚</asp:ListItem><asp:ListItem Value="1">已婚</asp:ListItem><asp:ListItem Value="2">离异</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>毕业学校：</td><td><asp:TextBox ID="pNos" runat="server" /></td></tr>
        <tr><td>语言：</td><td><asp:TextBox ID="pLaH" runat="server" /></td></tr>
        <tr><td>喜欢的文化：</td><td><asp:TextBox ID="pCaH" runat="server" /></td></tr>
        <tr><td>喜欢的饮食：</td><td><asp:TextBox ID="pEaL" runat="server" /></td></tr>
        <tr><td>喜欢的运动：</td><td><asp:TextBox ID="pPaH" runat="server" /></td></tr>
        <tr><td>其他爱好：</td><td><asp:TextBox ID="pAaH" runat="server" /></td></tr>
        <tr><td>家庭情况：</td><td><asp:TextBox ID="pFamilyInfo" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td colspan="2"><b>单位信息</b></td></tr>
        <tr><td>单位名称：</td><td><asp:TextBox ID="dIncName" runat="server" /></td></tr>
        <tr><td>月收入：</td><td><asp:DropDownList ID="gongzi" runat="server">
                <asp:ListItem>小于1000</asp:ListItem><asp:ListItem>1000-3000</asp:ListItem><asp:ListItem>3000-5000</asp:ListItem><asp:ListItem>5000-7000</asp:ListItem><asp:ListItem>7000-9000</asp:ListItem><asp:ListItem>9000-10000</asp:ListItem><asp:ListItem>大于10000</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>单位地址：</td><td><asp:TextBox ID="dIncAddr" runat="server" /></td></tr>
        <tr><td>经营范围：</td><td><asp:TextBox ID="TextBox9" runat="server" /></td></tr>
        <tr><td>部门：</td><td><asp:TextBox ID="dDepartment" runat="server" /></td></tr>
        <tr><td>职位：</td><td><asp:TextBox ID="dPosition" runat="server" /></td></tr>
        <tr><td></td><td>
            <asp:Button ID="okBtn" runat="server" Text="修改" OnClick="okBtn_Click" /></td></tr>
    </table>
</asp:Content>
