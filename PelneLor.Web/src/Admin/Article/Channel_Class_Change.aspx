<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/PagesMian.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.Channel_Class_Change" Title="移动栏目" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceTitle" runat="server">当前位置：<%= channelBar %> 》 移动栏目</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <div>把栏目移到：</div>
    <asp:ListBox ID="ClassList" runat="server" Rows="15" />
    <div>
        <asp:ImageButton ID="changeBtn" runat="server" AlternateText="确定移动" OnClick="changeBtn_Click" />
        <asp:ImageButton ID="changeResetBtn" runat="server" AlternateText="取消" OnClick="changeResetBtn_Click" />
    </div>
</asp:Content>
