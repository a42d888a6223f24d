/*
 * 050_seed_core.sql: the rows PelneLor needs to start and run its jobs on an empty database.
 *
 * Settings rows read by a fixed ID or as the first row, the administrator, the default template
 * scheme (page templates hang on its TP_ID = 1; the 07x_templates_*.sql files add them), the
 * default store theme, regions, product units, member ranks, payment, delivery and invoice
 * methods and the information channels. Identity keys start at 1 on the empty tables.
 */

/* Administrator: user admin, password admin888 stored as Admin/Default.aspx hashes it
   (FormsAuthentication MD5, upper-case hex). Admin_Power 0 = all rights; Admin_State 1 would
   mean frozen. Admin_ID 1 is the back-office user id short messages are sent from. */
INSERT INTO [PelneLor_Administrators] ([Admin_Name], [Admin_PassWord], [Admin_Popedom], [Admin_LastLoginTime],
	[Admin_LastLoginIP], [Admin_State], [Admin_ManageStartTime], [Admin_ManageEndTime], [Admin_Power],
	[Admin_Radion1], [Admin_Radion2], [Admin_isLogin], [Admin_Role])
VALUES ('admin', '7FEF6171469E80D32C0559F88B377245', '', getdate(), '127.0.0.1', 0, '2009-01-01', '2099-12-31', 0,
	0, 0, 0, '')
GO

/* Site settings (Admin/Control/System_Manage reads Sys_ID 1). */
INSERT INTO [PelneLor_System] ([Sys_ID], [Sys_WebName], [Sys_Url], [Sys_KeyWord], [Sys_Describe], [Sys_Records],
	[Sys_Email], [Sys_Address], [Sys_Telephone], [Sys_Fax], [Sys_Mobile], [Sys_MobileForSend], [Sys_Copy],
	[Sys_IsColse], [Sys_ColseExplain], [Sys_IsBBSColse], [Sys_BBSColseExplain], [Sys_IsAllowReg], [Sys_DummyMoney],
	[Sys_DummyMoneyNum], [Sys_DummyMoneyDateStart], [Sys_DummyMoneyDateEnd], [Sys_IsRegGiveIntegral],
	[Sys_RegGiveIntegralNum], [Sys_SorceDateStart], [Sys_SorceDateEnd], [Sys_SiteMode], [Sys_IsAllowWaterMark],
	[Sys_WaterMarkPosition], [Sys_IsAllowImageMark], [Sys_ImageMarkPosition], [Sys_ImageDiaphaneity],
	[Sys_MarPriPropment], [Sys_ConSumeIntegralName], [Sys_ProductPrefix], [Sys_CommentProduct], [Sys_OrderRemind],
	[Sys_CacheDelay], [Sys_StatCode], [Sys_IsAllowVisitorBuy], [Sys_Ordered], [Sys_Payed], [Sys_Consignment],
	[Sys_WaterMarkChatacter], [Sys_WhetherSendEmail], [Sys_WhetherRegAuditing])
VALUES (1, N'PelneLor商城', 'http://127.0.0.1:8080/', N'商城', N'PelneLor网上商城', '',
	'admin@localhost', N'', '', '', '', '', N'Copyright PelneLor',
	0, N'网站维护中', 0, N'论坛维护中', 1, 0,
	0, '2009-01-01', '2099-12-31', 0,
	0, '2009-01-01', '2099-12-31', 0, 0,
	9, 0, 9, 50,
	0, N'积分', 'PL', 0, 0,
	0, '', 1, 0, 0, 0,
	N'PelneLor', 0, 0)
GO

/* Site configuration, row WP_ID 1 (BLL.Websitepz.GetId(1)): open site (WP_Gb 0), no sub-sites, the home page's logo
   (WP_Logdz, {#GetLogo#}) in the skin. */
INSERT INTO [PelneLor_WebsitePz] ([WP_Pt], [WP_Dh], [WP_Cz], [WP_Email], [WP_Wzdz], [WP_Logdz], [WP_WbanDZ],
	[WP_Bqxx], [WP_Mgjc], [WP_Nms], [WP_Ms], [WP_Gb], [WP_Gbms], [WP_Gblt], [WP_Gbltms], [WP_GeneralID], [WP_Mc],
	[WP_yongfuxieyi], [WhetherShop], [WhetherSites], [SiteHttp], [WP_LoginMode])
VALUES (N'PelneLor商城', '', '', 'admin@localhost', '/', 'Skins/Skins1/images/logo.gif', '',
	N'Copyright PelneLor', '', N'PelneLor网上商城', 0, 0, N'网站维护中', 0, N'论坛维护中', 0, N'PelneLor商城',
	N'会员注册协议', 1, 0, 'http://127.0.0.1:8080/', 0)
GO

/* Member settings, row CP_ID 1: registration and member login open (CP_Kqzc, CP_Hyduyz 1), new
   members active without an administrator's check (CP_Glyrz 0), new members in rank 1. The
   CP_Jzdjrh ... CP_Jfyxqbl pairs are "a:b" as Admin/WebsiteInstall/Customercsz splits them. */
INSERT INTO [PelneLor_CustomerPz] ([CP_Email], [CP_Jzzc], [CP_Zcbt], [CP_Hdyz], [CP_Hdyzwtone], [CP_Hdyzwttwo],
	[CP_Glyrz], [CP_Yjyz], [CP_Fsyzyjlr], [CP_Zchssz], [CP_Zcsjf], [CP_Zhmmfs], [CP_Dljf], [CP_Wthdone],
	[CP_Wthdtwo], [CP_Zczsdj], [CP_Zcdjsl], [CP_Zsqsj], [CP_Zsjsj], [CP_Hyduyz], [CP_Hyddl], [CP_Jzdjrh],
	[CP_Jzyxqbl], [CP_Jfdjbl], [CP_Jfyxqbl], [CP_Djmc], [CP_Djdw], [CP_Zckx], [CP_ByID], [CP_Kqzc])
VALUES (0, 'admin|administrator', '1', 0, '', '',
	0, 0, '', '1', '0', 0, 0, '',
	'', 0, 0, '2009-01-01', '2099-12-31', 1, 0, '1:1',
	'1:1', '1:1', '1:1', N'点券', N'点', '1', 0, 1)
GO

/* Product settings, the first row (WebsitePro, product pages): no watermark (WI_Tsysy 0), the
   platform takes the payments (WI_GeldMode 1). */
INSERT INTO [PelneLor_WebsiteInfo] ([WI_StoreId], [WI_Gm], [WI_Spyhlx], [WI_Msslsz], [WI_Ddhqz], [WI_Dh], [WI_Dq],
	[WI_Yzbm], [WI_DJ], [WI_Slxz], [WI_Yh], [WI_Yst], [WI_Sy], [WI_Tsysy], [WI_Wz], [WI_GeldMode])
VALUES (1, 1, -1, 0, 'PL', '', '', '', 0, 0, 0, 0, 0, 0, '', 1)
GO

/* Mail server, the first row: the local machine. */
INSERT INTO [PelneLor_MailEstablish] ([Ms_ServerSmtp], [Ms_Port], [Ms_Email], [Ms_Pwd])
VALUES ('127.0.0.1', '25', 'admin@localhost', '')
GO

/* Picture watermark settings, the first row: a text watermark (DS_Type 2; 1 is a picture). */
INSERT INTO [PelneLor_DiagramEstablish] ([DS_Width], [DS_Height], [DS_Type], [DS_PictureDocument], [DS_Transparent],
	[DS_Writing], [DS_Position], [DS_CharDeaphaneity])
VALUES ('100', '100', '2', '', '0.5', N'PelneLor', '9', 5)
GO

/* Default page-template scheme: TP_ID 1, the one with TP_IsDefault 1. Its style sheet is
   ~/Skins/Skins1/style.css (Admin/Templates/Mo_Style_*: Skins/Skins<Css_TP>/<Css_FileName>.css). */
INSERT INTO [YX_TemplateProgramme] ([TP_Name], [TP_Des], [TP_IsDefault]) VALUES (N'默认模板', N'默认模板方案', 1)
GO
INSERT INTO [YX_Css] ([Css_TP], [Css_Name], [Css_FileName], [Css_IsDefault]) VALUES (1, N'默认样式', 'style', 1)
GO

/* The selected skin: folder ~/Skins/Skins1, whose images/ the product lists draw (SystemicParameter.WhetherfilePath,
   the [$WebSkins$] label). */
INSERT INTO [YX_Skin] ([YX_Template_SelectedFlag], [YX_Template_Dir]) VALUES (1, 'Skins1')
GO

/* Default store theme TID 1 with its style SCID 1 (Skins/ShopThemes/<TDec>/<SCPath>/style.css and the picture of the
   shop owner's style picker); the store page templates (PelneLor_ShopTemplates, TID 1) come with 119_templates_community.sql. */
INSERT INTO [PelneLor_ShopThemes] ([TName], [TInfo], [TDec], [TState]) VALUES (N'默认主题', N'默认店铺主题', 'default', 1)
GO
INSERT INTO [PelneLor_ShopCss] ([SCState], [TID], [SCName], [SCPath], [SCContent], [SCPic])
VALUES (1, 1, N'默认风格', 'default', N'body { margin: 0; font-size: 12px; }', 'Skins/ShopThemes/default/default/preview.gif')
GO

/* Regions: provinces (Fid 0, ParentPath "0", Depth 1) and their cities (ParentPath "0,<Fid>",
   Depth 2), as Admin/Area/Area_Operation builds them. */
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (0, N'北京市', 'Beijing', '0', 1, 1, 2, 1)
GO
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (0, N'上海市', 'Shanghai', '0', 1, 2, 2, 1)
GO
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (0, N'广东省', 'Guangdong', '0', 1, 3, 2, 1)
GO
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (1, N'东城区', 'Dongcheng', '0,1', 2, 1, 0, 1)
GO
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (1, N'海淀区', 'Haidian', '0,1', 2, 2, 0, 1)
GO
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (2, N'黄浦区', 'Huangpu', '0,2', 2, 1, 0, 1)
GO
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (2, N'浦东新区', 'Pudong', '0,2', 2, 2, 0, 1)
GO
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (3, N'广州市', 'Guangzhou', '0,3', 2, 1, 0, 1)
GO
INSERT INTO [PelneLor_Provinces] ([Fid], [Province_city], [Enprovince_city], [ParentPath], [Depth], [OrderID], [Child], [IsUse])
VALUES (3, N'深圳市', 'Shenzhen', '0,3', 2, 2, 0, 1)
GO

/* Product units (every product's ProU_ID must exist: the admin product list joins on it). */
INSERT INTO [PelneLor_ProUnit] ([ProU_Name], [ProU_Order]) VALUES (N'件', 1)
GO
INSERT INTO [PelneLor_ProUnit] ([ProU_Name], [ProU_Order]) VALUES (N'个', 2)
GO
INSERT INTO [PelneLor_ProUnit] ([ProU_Name], [ProU_Order]) VALUES (N'台', 3)
GO
INSERT INTO [PelneLor_ProUnit] ([ProU_Name], [ProU_Order]) VALUES (N'套', 4)
GO

/* Member ranks; Rank_Discount is a percentage of the shop price. New members get rank 1. */
INSERT INTO [PelneLor_MemberRank] ([Rank_name], [Rank_LogoPic], [Rank_Discount], [Rank_MinScore], [Rank_MaxScore],
	[Rank_Priority], [Rank_IsSpecial], [Rank_IsShowPrice], [Rank_Article], [Rank_Product], [Rank_ArticleAuditing],
	[Rank_ProductAuditing], [Rank_MaxMoney], [Rank_UpgradeMoney], [Rank_WhetherUpgrade])
VALUES (N'普通会员', '', 100, 0, 999, 1, 0, 1, 0, 0, 0, 0, 0, 0, 1)
GO
INSERT INTO [PelneLor_MemberRank] ([Rank_name], [Rank_LogoPic], [Rank_Discount], [Rank_MinScore], [Rank_MaxScore],
	[Rank_Priority], [Rank_IsSpecial], [Rank_IsShowPrice], [Rank_Article], [Rank_Product], [Rank_ArticleAuditing],
	[Rank_ProductAuditing], [Rank_MaxMoney], [Rank_UpgradeMoney], [Rank_WhetherUpgrade])
VALUES (N'高级会员', '', 95, 1000, 9999, 2, 0, 1, 0, 0, 0, 0, 0, 0, 1)
GO
INSERT INTO [PelneLor_MemberRank] ([Rank_name], [Rank_LogoPic], [Rank_Discount], [Rank_MinScore], [Rank_MaxScore],
	[Rank_Priority], [Rank_IsSpecial], [Rank_IsShowPrice], [Rank_Article], [Rank_Product], [Rank_ArticleAuditing],
	[Rank_ProductAuditing], [Rank_MaxMoney], [Rank_UpgradeMoney], [Rank_WhetherUpgrade])
VALUES (N'VIP会员', '', 90, 10000, 999999, 3, 0, 1, 0, 0, 0, 0, 0, 0, 0)
GO

/* Payment: the platform's bank account for transfers (BC_PutoutTypeID 0 = the platform's own,
   listed on the order form by PelneLor_OrdersInfo.BackAccount). */
INSERT INTO [PelneLor_BankAccount] ([BC_Name], [BC_Bankac], [BC_Account], [BC_Number], [BC_Diagram], [BC_Icon],
	[BC_Putout], [BC_PutoutID], [BC_PutoutTypeID], [BC_OrderNum])
VALUES (N'PelneLor商城', N'中国工商银行', N'银行转账', '6222000000000000000', '', 'images/bank.gif', 1, 0, 0, 1)
GO

/* Delivery methods in use (D_IsUsed 1): first weight D_InceptWeight at D_InceptPrice, then
   D_AddPriceLadder per further D_AddWeightLadder. */
INSERT INTO [PelneLor_Deliver] ([D_Name], [D_InceptPrice], [D_InceptWeight], [D_ArrivePay], [D_Description],
	[D_AddPriceLadder], [D_AddWeightLadder], [D_BoundPrice], [D_IsSpecial], [D_IsUsed], [PutoutID], [PutoutTyID])
VALUES (N'普通快递', 10, 1, 0, N'3-5天送达', 5, 1, '', 0, 1, 0, 0)
GO
INSERT INTO [PelneLor_Deliver] ([D_Name], [D_InceptPrice], [D_InceptWeight], [D_ArrivePay], [D_Description],
	[D_AddPriceLadder], [D_AddWeightLadder], [D_BoundPrice], [D_IsSpecial], [D_IsUsed], [PutoutID], [PutoutTyID])
VALUES (N'货到付款', 15, 1, 1, N'送货上门，货到付款', 5, 1, '', 0, 1, 0, 0)
GO

/* Courier for consignments. */
INSERT INTO [PelneLor_Express] ([EX_Name], [EX_FullName], [EX_Address], [EX_Phone], [EX_Person], [EX_NumStr])
VALUES (N'快递', N'普通快递公司', '', '', '', '')
GO

/* Invoice type offered on the order form (IM_Tax "n%" is added to the price). */
INSERT INTO [PelneLor_InvoiceManage] ([IM_Tax], [IM_Type]) VALUES ('0%', N'普通发票')
GO

/* Information channels (admin menu, article pages). */
INSERT INTO [YX_InforChannel] ([YX_Name], [YX_DirName], [Type], [Putout], [IsUse]) VALUES (N'新闻资讯', 'news', 0, 1, 1)
GO
INSERT INTO [YX_InforChannel] ([YX_Name], [YX_DirName], [Type], [Putout], [IsUse]) VALUES (N'帮助中心', 'help', 0, 1, 1)
GO
