<%@ Page Language="C#" MasterPageFile="~/Admin/Masterpage/Admin.Master" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Article.InforChannel.ChannelManage" Title="频道管理" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // 把选中的频道ID写入 valuelist，供批量操作
        function collect() {
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('请选择频道'); return false; }
            document.getElementById('<%= valuelist.ClientID %>').value = ids.join(',');
            return true;
        }
    </script>
    <asp:HiddenField ID="valuelist" runat="server" />
    <asp:Repeater ID="rptChannel" runat="server">
        <HeaderTemplate>
            <table width="100%">
                <tr><td>选择</td><td>ID</td><td>频道名称</td><td>目录</td><td>类型</td><td>状态</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" value="<%# Eval("YX_ID") %>" /></td>
                    <td><%# Eval("YX_ID") %></td>
                    <td><a href="/<%# Eval("YX_DirName") %>/Index.aspx" target="_blank"><%# Eval("YX_Name") %></a></td>
                    <td><%# Eval("YX_DirName") %></td>
                    <td><%# Eval("Type").ToString() == "1" ? "单页" : "列表" %></td>
                    <td><asp:LinkButton ID="Operate" runat="server" CommandName="Use" CommandArgument='<%# Eval("YX_ID") %>' OnClick="Operate_OnClick"><%# Eval("IsUse").ToString() == "1" ? "启用" : "停用" %></asp:LinkButton></td>
                    <td>
                        <a href="ChannelAnd.aspx?id=<%# Eval("YX_ID") %>">修改</a>
                        <a href="ChannelTemplates.aspx?id=<%# Eval("YX_ID") %>">模板</a>
                        <a href="../Channel_Class_Add.aspx?channelID=<%# Eval("YX_ID") %>">添加栏目</a>
                        <asp:LinkButton ID="OperateDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("YX_ID") + "," + Eval("YX_DirName") %>' OnClick="Operate_OnClick" OnClientClick="return confirm('确定要删除该频道及其文章和目录吗？');">删除</asp:LinkButton>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <asp:Button ID="Button1" runat="server" Text="批量删除" CommandName="DelAll" OnClick="BatchOperation_OnClick" OnClientClick="return collect() && confirm('确定要删除选中的频道吗？');" />
    <asp:Button ID="Button2" runat="server" Text="批量启用" CommandName="Flag" OnClick="BatchOperation_OnClick" OnClientClick="return collect();" />
    <asp:Button ID="Button3" runat="server" Text="批量停用" CommandName="NoFlag" OnClick="BatchOperation_OnClick" OnClientClick="return collect();" />
</asp:Content>
