/*
 * 060_seed_admin.sql: the back-office shell (Admin/index.aspx) lists the shortcut-navigation entries
 * marked isSelect = 1 and needs at least one of them. Top-level entries: parid 0, depth 1, navPath '0';
 * navUrl is relative to Admin/.
 */
INSERT INTO [shortcutNav] ([navName], [navUrl], [parid], [depth], [isSelect], [navPath], [describe]) VALUES (N'修改密码', 'ModifyPass.aspx', 0, 1, 1, '0', N'修改当前管理员的密码')
GO
INSERT INTO [shortcutNav] ([navName], [navUrl], [parid], [depth], [isSelect], [navPath], [describe]) VALUES (N'会员列表', 'Consumer/MemberAllList.aspx?UserType=0', 0, 1, 1, '0', N'会员管理')
GO
INSERT INTO [shortcutNav] ([navName], [navUrl], [parid], [depth], [isSelect], [navPath], [describe]) VALUES (N'商品列表', 'Product/Product_List.aspx', 0, 1, 1, '0', N'商品管理')
GO
INSERT INTO [shortcutNav] ([navName], [navUrl], [parid], [depth], [isSelect], [navPath], [describe]) VALUES (N'订单列表', 'Orders/orderList.aspx', 0, 1, 1, '0', N'订单管理')
GO
