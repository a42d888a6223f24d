<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Dynamic.TerraceManagelist" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../../Admin/Control/PageNavigator.ascx" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>支付平台</title>
    <script type="text/javascript">
        function checkAll(box) {
            var boxes = document.getElementsByName("cbID");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
        }
        // posts Option=del with the ticked platforms; the page answers "<count>%<message>"
        function delChecked() {
            var boxes = document.getElementsByName("cbID"), ids = "";
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ",";
            if (ids == "" || !confirm("确定删除选中的支付平台吗？")) return;
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "TerraceManagelist.aspx", false);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.send("Option=del&ID=" + encodeURIComponent(ids));
            alert(xhr.responseText.split("%")[1]);
            location.href = "TerraceManagelist.aspx";
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/AddShop.aspx?ID=1">我的店铺</a> 》 支付平台</div>
    <asp:Repeater ID="TerraceManage" runat="server" OnItemCommand="DataList1_ItemCommand">
        <HeaderTemplate>
            <table border="1" cellspacing="0">
                <tr><th><input type="checkbox" onclick="checkAll(this)" /></th><th>编号</th><th>支付平台</th><th>商户号</th><th>发布者</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="cbID" value="<%# Eval("TM_ID") %>" /></td>
                    <td><%# Eval("TM_ID") %></td>
                    <td><%# Eval("TM_name") %> (<%# Payment(Convert.ToInt32(Eval("TM_Payment"))) %>)</td>
                    <td><%# Eval("TM_Account") %></td>
                    <td><%# Putout(Convert.ToString(Eval("TM_PutoutID"))) %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <input type="button" value="删除选中" onclick="delChecked()" />
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </form>
</body>
</html>
