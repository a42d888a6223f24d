<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.PayTerrace.TerraceManagelist" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>支付平台</title>
    <script type="text/javascript">
        // 删除选中的支付平台：本页接收 Option=del&ID=编号,编号
        function delSelected() {
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0 || !confirm('确定要删除选中的支付平台吗?')) return false;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=del&ID=' + ids.join(','));
            alert(xhr.responseText.split('%')[1]);
            location.href = location.href;
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：管理首页 》 订单管理 》 支付平台</div>
    <div>
        平台名称：<asp:TextBox ID="txtptmc" runat="server" />
        发布人：<asp:TextBox ID="txtfbr" runat="server" />
        会员类型：<asp:DropDownList ID="DropDownList1" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="搜索" OnClick="Button2_Click" />
        <a href="TerraceManageADD.aspx">添加支付平台</a> <a href="BankAccount_list.aspx">银行帐户</a>
    </div>
    <asp:Repeater ID="TerraceManage" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table width="100%" border="1" cellspacing="0" cellpadding="3">
                <tr><td>选择</td><td>平台名称</td><td>支付方式</td><td>商户号</td><td>手续费</td><td>排序</td><td>发布人</td><td>操作</td></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" PowerDel='<%# GetPowerStr("del") %>' value="<%# Eval("TM_ID") %>" /></td>
                    <td><%# Eval("TM_name") %></td>
                    <td><%# Payment(Convert.ToInt32(Eval("TM_Payment"))) %> <%# PaymentTy(Convert.ToInt32(Eval("TM_Payment"))) %></td>
                    <td><%# Eval("TM_Seller") %></td>
                    <td><%# Eval("TM_Expenses") %></td>
                    <td><%# Eval("TM_paixu") %></td>
                    <td><%# Putout(Eval("TM_PutoutID").ToString()) %></td>
                    <td><a href="TerraceManageADD.aspx?Pro_ID=<%# Eval("TM_ID") %>">修改</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <input type="button" value="删除选中" onclick="return delSelected();" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
