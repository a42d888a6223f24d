<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.Egood" Title="操作成功" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：会员管理 》 操作成功</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <p>操作成功！</p>
    <asp:LinkButton ID="LinkButton1" runat="server" PostBackUrl="MemberAllList.aspx?UserType=0">返回会员列表</asp:LinkButton>
    <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">返回会员信息</asp:LinkButton>
</asp:Content>
