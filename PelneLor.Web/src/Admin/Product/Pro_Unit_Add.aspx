<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Product.Pro_Unit_Add" Title="商品单位" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：管理首页 》 商品管理 》 <asp:Label ID="Label2" runat="server" Text="添加商品单位" /></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <table>
        <tr>
            <td>单位名称：</td>
            <td><asp:TextBox ID="txtUnit" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUnit" ErrorMessage="请输入单位名称" /></td>
        </tr>
        <tr>
            <td>排序：</td>
            <td><asp:TextBox ID="txtOrder" runat="server" Text="0" />
                <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtOrder" Type="Integer" MinimumValue="0" MaximumValue="9999" ErrorMessage="排序为0到9999的整数" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <a href="Pro_UnitList.aspx">返回</a></td>
        </tr>
    </table>
</asp:Content>
