<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web_admin_index" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>后台管理系统</title>
    <style type="text/css">
        #left { float: left; width: 200px; }
        #right { margin-left: 210px; }
        .submenu { display: none; }
        .checkstyle_on { font-weight: bold; }
    </style>
    <script type="text/javascript">
        function SwitchMenu(id) {
            var ul = document.getElementById(id);
            ul.style.display = ul.style.display == 'block' ? 'none' : 'block';
        }
        function ChangBG(li) {
            var items = li.parentNode.getElementsByTagName('li');
            for (var i = 0; i < items.length; i++) items[i].className = 'checkstyle';
            li.className = 'checkstyle_on';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div id="top">
        后台管理系统 |
        <a href="ModifyPass.aspx" target="rightframe">修改密码</a> |
        <a href="../Default.aspx" target="_blank">网站首页</a> |
        <asp:LinkButton ID="exit" runat="server" OnClick="exit_Click">退出</asp:LinkButton>
    </div>
    <div id="left">
        <div class='menutitle' onclick="SwitchMenu('subnav')">快捷菜单</div>
        <ul class='submenu' id='subnav' style="display: block"><asp:Label ID="shortcutnav" runat="server" /></ul>
        <div class='menutitle' onclick="SwitchMenu('sub1')">系统设置</div><asp:Literal ID="Literal1" runat="server" />
        <ul class='submenu' id='sub1'>
            <li><a href='WebsiteInstall/Website.aspx' target='rightframe'>网站设置</a></li>
            <li><a href='WebsiteInstall/BackDatabase.aspx' target='rightframe'>数据库备份</a></li>
            <li><a href='Area/Area_List.aspx' target='rightframe'>地区管理</a></li>
            <li><a href='Consumer/RoleManage.aspx' target='rightframe'>角色权限</a></li>
            <li><a href='ShortcutNavList.aspx' target='rightframe'>快捷菜单</a></li>
            <li><a href='ModifyPass.aspx' target='rightframe'>修改密码</a></li>
        </ul>
        <div class='menutitle' onclick="SwitchMenu('sub2')">会员管理</div><asp:Literal ID="Literal2" runat="server" />
        <ul class='submenu' id='sub2'>
            <li><a href='Consumer/MemberAllList.aspx?UserType=0' target='rightframe'>会员列表</a></li>
            <li><a href='Consumer/MemberRank_List.aspx' target='rightframe'>会员等级</a></li>
            <li><a href='OrderCard/CardList.aspx' target='rightframe'>充值卡</a></li>
            <li><a href='EmailManage/EmailManage.aspx' target='rightframe'>邮件/短信</a></li>
            <li><a href='Accessories/NewsManage.aspx' target='rightframe'>站内短消息</a></li>
            <li><a href='Consumer/backtradingpro.aspx' target='rightframe'>退换货</a></li>
            <li><a href='Consumer/groupManager.aspx' target='rightframe'>会员团购</a></li>
            <li><a href='Product/ShoppingCartList.aspx' target='rightframe'>购物车</a></li>
        </ul>
        <div class='menutitle' onclick="SwitchMenu('sub3')">商品管理</div><asp:Literal ID="Literal3" runat="server" />
        <ul class='submenu' id='sub3'>
            <li><a href='Product/Pro_Categories_List.aspx' target='rightframe'>商品分类</a></li>
            <li><a href='Product/Pro_Brand_List.aspx' target='rightframe'>品牌</a></li>
            <li><a href='Product/Product_List.aspx' target='rightframe'>商品列表</a></li>
            <li><a href='Product/ProProperty_list.aspx' target='rightframe'>扩展属性</a></li>
            <li><a href='Product/Pro_UnitList.aspx' target='rightframe'>商品单位</a></li>
            <li><a href='Product/Comment_List.aspx' target='rightframe'>商品评论</a></li>
            <li><a href='Product/outStock_List.aspx' target='rightframe'>缺货登记</a></li>
            <li><a href='Product/Pro_Auction_List.aspx' target='rightframe'>拍卖</a></li>
            <li><a href='Product/Pro_IntePurchaseList.aspx' target='rightframe'>团购</a></li>
            <li><a href='Product/WholesaleList.aspx' target='rightframe'>批发</a></li>
            <li><a href='Product/Pro_Gift_list.aspx' target='rightframe'>赠品</a></li>
            <li><a href='Product/PromotionManager.aspx' target='rightframe'>促销</a></li>
            <li><a href='Product/invoicemanagelist.aspx' target='rightframe'>发票类型</a></li>
            <li><a href='Shop/DeliverList.aspx' target='rightframe'>配送方式</a></li>
            <li><a href='Product/ExpressList.aspx' target='rightframe'>快递公司</a></li>
        </ul>
        <div class='menutitle' onclick="SwitchMenu('sub4')">订单管理</div><asp:Literal ID="Literal4" runat="server" />
        <ul class='submenu' id='sub4'>
            <li><a href='Orders/orderList.aspx' target='rightframe'>订单列表</a></li>
            <li><a href='Orders/sendGoodsManage.aspx' target='rightframe'>发货管理</a></li>
            <li><a href='Shop/InvoiManage.aspx' target='rightframe'>发票</a></li>
            <li><a href='Shop/OrderTranManage.aspx' target='rightframe'>订单转移</a></li>
            <li><a href='Orders/leaveInfo.aspx' target='rightframe'>订单留言</a></li>
            <li><a href='Orders/LinkManLManager.aspx' target='rightframe'>收货地址</a></li>
            <li><a href='Shop/SaleManage.aspx' target='rightframe'>交易概况</a></li>
            <li><a href='PayTerrace/TerraceManagelist.aspx' target='rightframe'>支付平台</a></li>
        </ul>
        <div class='menutitle' onclick="SwitchMenu('sub5')">店铺管理</div><asp:Literal ID="Literal5" runat="server" />
        <ul class='submenu' id='sub5'>
            <li><a href='Shop/ShopManager.aspx' target='rightframe'>店铺列表</a></li>
            <li><a href='Shop/ShopCategory.aspx' target='rightframe'>店铺分类</a></li>
            <li><a href='Shop/ShopTypeManager.aspx' target='rightframe'>店铺类型</a></li>
            <li><a href='Shop/Affiche.aspx' target='rightframe'>店铺公告</a></li>
            <li><a href='Shop/TWODomainName.aspx' target='rightframe'>二级域名</a></li>
            <li><a href='ShopThemes/Themes.aspx' target='rightframe'>店铺风格</a></li>
        </ul>
        <div class='menutitle' onclick="SwitchMenu('sub6')">模板管理</div><asp:Literal ID="Literal6" runat="server" />
        <ul class='submenu' id='sub6'>
            <li><a href='Templates/Mo_Manage.aspx' target='rightframe'>模板方案</a></li>
            <li><a href='Templates/Mo_Dynamic_Manage.aspx' target='rightframe'>动态页面</a></li>
            <li><a href='Templates/Mo_Style_Manage.aspx' target='rightframe'>样式文件</a></li>
            <li><a href='Templates/Mo_CusLabelManage.aspx' target='rightframe'>自定义标签</a></li>
            <li><a href='Article/InforChannel/ChannelManage.aspx' target='rightframe'>信息频道</a></li>
        </ul>
        <div class='menutitle' onclick="SwitchMenu('sub7')">辅助功能</div><asp:Literal ID="Literal8" runat="server" />
        <ul class='submenu' id='sub7'>
            <li><a href='Article/Health/Health.aspx' target='rightframe'>健康自测</a></li>
            <li><a href='Questionnaire/Questionnairelist.aspx' target='rightframe'>问卷调查</a></li>
            <li><a href='Accessories/AdvertiseManagelist.aspx' target='rightframe'>广告</a></li>
            <li><a href='Accessories/HailFellowLinkList.aspx' target='rightframe'>友情链接</a></li>
            <li><a href='LeaveWord/leaveList.aspx' target='rightframe'>留言本</a></li>
            <li><a href='Accessories/Rmcx.aspx' target='rightframe'>热门搜索</a></li>
            <li><a href='GarreNix/GarrenixMemberqz.aspx' target='rightframe'>圈子</a></li>
        </ul>
        <div class='menutitle'><a href="Article/Channel_Class_Add.aspx?channelID=<%= defaultChannelID %>" target="rightframe">文章栏目</a></div>
        <%= channelMenu %><asp:Literal ID="Literal9" runat="server" /><asp:Literal ID="Literal10" runat="server" />
    </div>
    <div id="right">
        <iframe name="rightframe" id="rightframe" src="about:blank" width="100%" height="600" frameborder="0"></iframe>
    </div>
    </form>
</body>
</html>
