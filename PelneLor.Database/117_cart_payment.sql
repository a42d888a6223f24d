/*
 * 117_cart_payment.sql: what the cart and the checkout keep and offer.
 *
 * The cart and the favourites of a visitor are kept by the profile data layer
 * (SQLServerDAL.PelneLorProfileProvider) under PelneLor_Profiles, one PelneLor_Cart row per product;
 * besides the prices the row keeps what the checkout reads from a cart item: the points and coupons
 * the product costs and who published it (0 = the platform, 1 = a shop, and its id).
 */
ALTER TABLE [PelneLor_Cart] ADD [NeedIntegral] decimal(18,2) NULL DEFAULT 0
GO
ALTER TABLE [PelneLor_Cart] ADD [NeedDummyMoney] decimal(18,2) NULL DEFAULT 0
GO
ALTER TABLE [PelneLor_Cart] ADD [PutoutTyID] int NULL DEFAULT 0
GO
ALTER TABLE [PelneLor_Cart] ADD [PutoutID] int NULL DEFAULT 0
GO

/* Online payment platforms of the platform itself (TM_PutoutTypeID 0), offered on the order form;
   TM_Payment picks the gateway page Membercenter/PaymentPage.aspx links to: 1 payOnLine/tenpay,
   2 payOnLine/Alipay, 3 payOnLine/chinabank (stand-ins that answer "unpaid"). */
INSERT INTO [PelneLor_TerraceManage] ([TM_Seller], [TM_key], [TM_Expenses], [TM_Sz], [TM_name], [TM_Payment],
	[TM_PutoutID], [TM_PutoutTypeID], [TM_paixu], [TM_Account])
VALUES ('pelnelor', 'pelnelor-key', 0, 1, N'支付宝', 2, 0, 0, 1, 'pay@pelnelor.local')
GO
INSERT INTO [PelneLor_TerraceManage] ([TM_Seller], [TM_key], [TM_Expenses], [TM_Sz], [TM_name], [TM_Payment],
	[TM_PutoutID], [TM_PutoutTypeID], [TM_paixu], [TM_Account])
VALUES ('pelnelor', 'pelnelor-key', 0, 1, N'财付通', 1, 0, 0, 2, 'pay@pelnelor.local')
GO
INSERT INTO [PelneLor_TerraceManage] ([TM_Seller], [TM_key], [TM_Expenses], [TM_Sz], [TM_name], [TM_Payment],
	[TM_PutoutID], [TM_PutoutTypeID], [TM_paixu], [TM_Account])
VALUES ('pelnelor', 'pelnelor-key', 0, 1, N'网银在线', 3, 0, 0, 3, 'pay@pelnelor.local')
GO
