<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Admin.ShopThemes.CssOperation" Title="店铺样式" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 店铺管理 》 <a href="Themes.aspx">店铺风格</a> 》 添加/修改店铺样式</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><td>所属风格：</td><td><asp:DropDownList ID="ddlThemes" runat="server" /></td></tr>
        <tr><td>样式名称：</td><td><asp:TextBox ID="txtSCName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSCName" ErrorMessage="请填写样式名称" Display="Dynamic" /></td></tr>
        <tr><td>样式目录：</td><td><asp:TextBox ID="txtSCPath" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSCPath" ErrorMessage="请填写样式目录" Display="Dynamic" /></td></tr>
        <tr><td>样式内容：</td><td><asp:TextBox ID="txtSCContent" runat="server" TextMode="MultiLine" Rows="20" Columns="90" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtSCContent" ErrorMessage="请填写样式内容" Display="Dynamic" /></td></tr>
        <tr><td>状态：</td><td><asp:RadioButtonList ID="rbtSCState" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">使用</asp:ListItem>
                <asp:ListItem Value="0">不使用</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td>风格图片：</td><td><asp:TextBox ID="txtPIc" runat="server" ReadOnly="true" /> <asp:FileUpload ID="fudPic" runat="server" />
            <asp:Button ID="btnUpPic" runat="server" Text="上传" CausesValidation="false" Visible="false" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
    </table>
</asp:Content>
