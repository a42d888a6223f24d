<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Control.PageNavigator" %>
<div class="pagenavigator">
    <asp:Label ID="lblInfo" runat="server" />
    <asp:LinkButton ID="lbFirst" runat="server" Text="首页" OnClick="lbFirst_Click" CausesValidation="false" />
    <asp:LinkButton ID="lbPrev" runat="server" Text="上一页" OnClick="lbPrev_Click" CausesValidation="false" />
    <asp:LinkButton ID="lbNext" runat="server" Text="下一页" OnClick="lbNext_Click" CausesValidation="false" />
    <asp:LinkButton ID="lbLast" runat="server" Text="尾页" OnClick="lbLast_Click" CausesValidation="false" />
    转到 <asp:TextBox ID="tbPage" runat="server" Width="30" /> 页
    <asp:Button ID="btnGo" runat="server" Text="GO" OnClick="btnGo_Click" CausesValidation="false" />
</div>
