<%@ Page Language="C#" AutoEventWireup="true"  Debug="true" ValidateRequest="false"
    Inherits="PelneLor.Web.Admin.PayTerrace.BankAccount_list" %>
<%@ Import Namespace="PelneLor.Common" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>接口列表</title>
    <link href="../style/admin_style.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        // 删除选中的银行帐户：本页接收 Option=del&ID=编号,编号
        function delSelected() {
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0 || !confirm('确定要删除选中的银行帐户吗?')) return false;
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
    <form id="form1" runat="server" autocomplete="off">
    <div class="optitle">
        当前位置：国际支付系统 》 操作接口列表
    </div>
    <div id="opzone">
        请填写搜索到此系统的账号数据
    </div>
    <!--添加-->
    <div id="tab_05">
        <table width="100%" border="0" cellspacing="0" cellpadding="0">
            <tr>
                <td height="35" width="25%">
                    管理员姓名：
                    <asp:TextBox ID="TextBox3" CssClass="tboption" Width="80" runat="server" value="" />
                </td>
                <td>
                    会员类型：
                    <asp:TextBox ID="TextBox2" CssClass="tboption" Width="80" runat="server" />
                </td>
                <td>
                    关键字：
                    <asp:TextBox ID="TextBox1" CssClass="tboption" Width="250px" runat="server" />
                    <asp:Button ID="Button1" runat="server" CssClass="buttoncss" 
                        Text="搜索帐号" onclick="Button1_Click" />
                        <asp:Label ID="Label1" runat="server" Font-Bold="True" ForeColor="#CC0000"></asp:Label>
                </td>
                <td>
                    排序：
                    <asp:DropDownList ID="DropDownList1" runat="server" CssClass="drpoption">
                        <asp:ListItem Value="BC_Name">帐户名称</asp:ListItem>
                         <asp:ListItem Value="BC_Bankac">开户行</asp:ListItem>
                        <asp:ListItem Value="BC_Id">添加时间</asp:ListItem>
                        <asp:ListItem Value="BC_OrderNum">排序</asp:ListItem>
                    </asp:DropDownList>
                    <asp:Button ID="Button3" runat="server" OnClick="Button3_Click" CssClass="buttoncss" 
                        Text="顺序" />
                    <asp:Button ID="Button4" runat="server" OnClick="Button4_Click" CssClass="buttoncss" 
                        Text="降序" />
                </td>
            </tr>
        </table>
    </div>
    <!--内容列表-->
    <div id="tab_02">
        <asp:Repeater ID="BankAccount" OnItemCommand="DataList1_ItemCommand" runat="server">
            <HeaderTemplate>
                <table width="100%" border="0" cellspacing="0" cellpadding="0" class="tableframe">
                    <tr>
                        <td width="10%">
                            <div align="center">
                                选择
                            </div>
                        </td>
                        <td width="20%">
                            <div align="center">
                                帐户名称
                            </div>
                        </td>
                        <td width="20%">
                            <div align="center">
                                开户行
                            </div>
                        </td>
                        <td width="10%">
                            <div align="center">
                                帐号
                            </div>
                        </td>
                         <td width="10%">
                            <div align="center">
                                卡号
                            </div>
                        </td>
                         <td width="10%">
                            <div align="center">
                                会员类型
                            </div>
                        </td>
                        <td width="10%">
                            <div align="center">
                                操作人
                            </div>
                        </td>
                    </tr>
            </HeaderTemplate>
            <ItemTemplate>
                <tr class="dataViews">
                    <td height="20" class="datalistbg">
                        <div align="center">
                            <input type="checkbox" name="selectbox" PowerDel='<%#GetPowerStr("del")%>' value="<%# Eval("BC_ID")%>">
                        </div>
                    </td>
                    <td valign="middle" class="datalistbg">
                        <div align="center">
                            <a href="BankAccount.aspx?Pro_ID=<%# Eval("BC_Id")%>"><%# Eval("BC_Name")%></a>
                        </div>
                    </td>
                    <td height="20" class="datalistbg">
                        <div align="center">
                            <%# Eval("BC_Bankac")%>
                        </div>
                    </td>
                    <td valign="middle" class="datalistbg">
                        <div align="center">
                            <%# Eval("BC_Account") %>
                        </div>
                    </td>
                    <td valign="middle" class="datalistbg">
                        <div align="center">
                           <%# Eval("BC_Number")%>
                        </div>
                    </td>
                    <td valign="middle" class="datalistbg">
                        <div align="center">
                           <%# GetName(Eval("BC_PutoutTypeID"))%>
                        </div>
                    </td>
                    <td valign="middle" class="datalistbg">
                        <div align="center">
                            <%# Putout(Eval("BC_PutoutTypeID"), Eval("BC_PutoutID"))%>
                        </div>
                    </td>
                </tr>
            </ItemTemplate>
            <FooterTemplate>
                </table>
            </FooterTemplate>
        </asp:Repeater>
        <input type="button" value="删除选中" onclick="return delSelected();" /> <a href="BankAccount.aspx">添加银行帐户</a>
        <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    </div>
    </form>
</body>
</html>
