<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.Consumer.MemberAllList" %>
<%@ Register TagPrefix="uc1" TagName="PageNavigator" Src="../Control/PageNavigator.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>会员列表</title>
    <script type="text/javascript">
        function selectedIds() {
            var ids = [], boxes = document.getElementsByName('selectbox');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            return ids.join(',');
        }
        function postOption(option, ids) {
            if (ids == '') { alert('请选择会员！'); return; }
            if (option == 'del' && !confirm('确定要删除选中的会员吗？')) return;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.href, false);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send('Option=' + option + '&ID=' + encodeURIComponent(ids));
            var text = xhr.responseText;
            alert(text.substring(text.indexOf('%') + 1));
            location.href = 'MemberAllList.aspx?UserType=0';
        }
        // 批量操作：选中会员时带上 strId 转到操作页，否则由按钮回发
        function go(url) {
            var ids = selectedIds();
            if (ids == '') return true;
            location.href = url + '?strId=' + ids;
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="optitle">当前位置：会员管理 》 会员列表</div>
    <div id="opzone">
        <a href="../Member/MemberAdd2.aspx">添加会员</a> |
        <a href="UserList.aspx?UserType=1">单位会员</a> |
        <a href="MemberRank_List.aspx">会员等级</a>
    </div>
    <asp:Repeater ID="dg1" runat="server">
        <HeaderTemplate>
            <table class="tableframe" border="1" cellspacing="0" cellpadding="3">
                <tr>
                    <td>选择</td><td>会员名</td><td>类型</td><td>等级</td><td>资金</td><td>点券</td><td>有效期(天)</td><td>状态</td><td>操作</td>
                </tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="selectbox" powerdel='<%# GetPowerStr("del") %>' value='<%# Eval("UID") %>' /></td>
                    <td><a href='MemberInfo.aspx?Pro_ID=<%# Eval("UID") %>'><%# Eval("UserName") %></a></td>
                    <td><%# MembersType(Convert.ToInt32(Eval("UserType"))) %></td>
                    <td><%# Users(Eval("uGroupId") is int ? (int)Eval("uGroupId") : 0) %></td>
                    <td><%# Eval("fSurplusCapital") %></td>
                    <td><%# Eval("fUsableStamps") %></td>
                    <td><%# Eval("PeriodOfValidity") is DateTime ? Period((DateTime)Eval("PeriodOfValidity")) : "0" %></td>
                    <td><%# Eval("UState").ToString() == "2" ? "锁定" : (Eval("UState").ToString() == "1" ? "正常" : "未审核") %></td>
                    <td>
                        <a href='MemberModify.aspx?ID=<%# Eval("UID") %>'>修改</a>
                        <a href='MemberAllList.aspx?UserType=0&amp;Pro_ID=<%# Eval("UID") %>&amp;pro_sz=<%# Eval("UState").ToString() == "2" ? "1" : "2" %>'><%# Eval("UState").ToString() == "2" ? "解锁" : "锁定" %></a>
                        <a href="#" onclick="postOption('del','<%# Eval("UID") %>');return false;">删除</a>
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <uc1:PageNavigator ID="PageNavigator1" runat="server" />
    <div>
        <input type="button" value="锁定" onclick="postOption('locked', selectedIds())" />
        <input type="button" value="解锁" onclick="postOption('Unlocked', selectedIds())" />
        <input type="button" value="删除" onclick="postOption('del', selectedIds())" />
    </div>
    <div>
        <asp:Button ID="Button10" runat="server" Text="奖励资金" OnClick="Button10_Click" OnClientClick="return go('Cashaward.aspx')" />
        <asp:Button ID="Button13" runat="server" Text="扣除资金" OnClick="Button13_Click" OnClientClick="return go('CashawardReduce.aspx')" />
        <asp:Button ID="Button4" runat="server" Text="奖励点券" OnClick="Button4_Click" OnClientClick="return go('PraisePoint.aspx')" />
        <asp:Button ID="Button9" runat="server" Text="扣除点券" OnClick="Button9_Click" OnClientClick="return go('PraisePointReduce.aspx')" />
        <asp:Button ID="Button5" runat="server" Text="增加有效期" OnClick="Button5_Click" OnClientClick="return go('AddTerm.aspx')" />
        <asp:Button ID="Button11" runat="server" Text="减少有效期" OnClick="Button11_Click" OnClientClick="return go('AddTermReduce.aspx')" />
        <asp:Button ID="Button6" runat="server" Text="发送邮件" OnClick="Button6_Click" OnClientClick="return go('../EmailManage/EmailManage.aspx')" />
        <asp:Button ID="Button7" runat="server" Text="移动会员" OnClick="Button7_Click" OnClientClick="return go('MoveMember.aspx')" />
    </div>
    </form>
</body>
</html>
