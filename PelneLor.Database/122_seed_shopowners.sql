/*
 * 122_seed_shopowners.sql: what the shop owners' pages read.
 *   - shop ranks (PelneLor_ShopType) that Membercenter/Shop/AddShop.aspx and OpenShop.aspx offer with their rent
 *     and days, and the shop categories (PelneLor_ShopCategory) of AddShop's type list. Shop/dplxgl.aspx (the shop
 *     guestbook of the owner) writes template 7,33 of 119_templates_community.sql.
 */

INSERT INTO [PelneLor_ShopType] ([STName], [STPrice], [ExpendDays], [ProCount], [Content], [Attribute], [ShopSpace], [Taxis])
VALUES (N'普通店铺', 100, 365, 100, N'可经营100件商品，使用一年', '', 10240, 1)
GO
INSERT INTO [PelneLor_ShopType] ([STName], [STPrice], [ExpendDays], [ProCount], [Content], [Attribute], [ShopSpace], [Taxis])
VALUES (N'旺铺', 500, 365, 1000, N'可经营1000件商品，使用一年', '', 102400, 2)
GO

INSERT INTO [PelneLor_ShopCategory] ([scName], [scPID], [scPath], [scOrderBy], [IsUse], [AddDate]) VALUES (N'个人店铺', 0, '0', 1, 1, getdate())
GO
INSERT INTO [PelneLor_ShopCategory] ([scName], [scPID], [scPath], [scOrderBy], [IsUse], [AddDate]) VALUES (N'企业店铺', 0, '0', 2, 1, getdate())
GO
