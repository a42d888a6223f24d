<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/Controls/ShoppingCartControl.ascx" TagPrefix="uc1" TagName="ShoppingCartControl" %>
<uc1:ShoppingCartControl ID="ShoppingCartControl1" runat="server" />
