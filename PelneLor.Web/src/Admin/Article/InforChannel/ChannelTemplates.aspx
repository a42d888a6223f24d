<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/Admin.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.InforChannel.ChannelTemplates" Title="频道模板管理" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // 把选中的模板ID写入 valuelist，供批量删除
        function collect() {
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('请选择模板'); return false; }
            document.getElementById('<%= valuelist.ClientID %>').value = ids.join(',');
            return confirm('确定要删除选中的模板吗？');
        }
    </script>
    <asp:HiddenField ID="valuelist" runat="server" />
    <asp:Repeater ID="rptChannelT" runat="server">
        <HeaderTemplate>
            <table width="100%">
                <tr><td>选择</td><td>ID</td><td>类型</td><td>状态</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value="<%# Eval("YX_ID") %>" /></td>
                    <td><%# Eval("YX_ID") %></td>
                    <td><%# TypeName(Eval("type").ToString()) %></td>
                    <td><asp:LinkButton ID="Operate" runat="server" CommandName="Use" CommandArgument='<%# Eval("YX_ID") + "," + Eval("type") %>' OnClick="Operate_OnClick"><%# Eval("IsUse").ToString() == "1" ? "使用中" : "设为使用" %></asp:LinkButton></td>
                    <td>
                        <a href="CTAdd.aspx?id=<%# Eval("YX_ID") %>">修改</a>
                        <asp:LinkButton ID="OperateDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("YX_ID") %>' OnClick="Operate_OnClick" OnClientClick="return confirm('确定要删除该模板吗？');">删除</asp:LinkButton>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <asp:Button ID="Button2" runat="server" Text="批量删除" CommandName="DelAll" OnClick="BatchOperation_OnClick" OnClientClick="return collect();" />
</asp:Content>
