-- Stored procedures: products, brands, categories, pictures, gifts, extended properties, units, promotions and
-- wholesale prices.
-- Callers: PelneLor.SQLServerDAL Product.cs / Product.Parameters.cs, Pro_Brand.cs, Pro_Categories.cs, PelneLor_ProGallery.cs,
-- Pro_Gift.cs, PelneLor_ProProperty.cs, Pro_Unit.cs, Promotion.cs, Wholesale.cs.
-- Brand, category, gift and unit creation return no scalar: the admin pages take 0 (Convert.ToInt32 of no result)
-- as success (Pro_Brand_Add, Pro_Categories_Add, Pro_Gift_Add, Pro_Unit_Add); Brand_Edit takes 0 from
-- PelneLor_ProBrandModify as success too.

-- ============================================================
-- PelneLor_ProBrand (model Pro_Brand)
-- ============================================================

/* 添加品牌 */
CREATE PROCEDURE PelneLor_ProBrandCreate1
    @Brand_Name nvarchar(100) = NULL,
    @Brand_ProCategoriesID nvarchar(100) = NULL,
    @Brand_CategoriesID int = 0,
    @Brand_Attirbute nvarchar(100) = NULL,
    @Brand_Description nvarchar(max) = NULL,
    @Brand_WhetherCa bit = 0,
    @Brand_Images nvarchar(255) = NULL,
    @Brand_px int = 0
AS
INSERT INTO PelneLor_ProBrand (Brand_Name, Brand_ProCategoriesID, Brand_CategoriesID, Brand_Attirbute, Brand_Description,
    Brand_WhetherCa, Brand_Images, Brand_px)
VALUES (@Brand_Name, @Brand_ProCategoriesID, @Brand_CategoriesID, @Brand_Attirbute, @Brand_Description,
    @Brand_WhetherCa, @Brand_Images, @Brand_px)
GO

/* 删除品牌 */
CREATE PROCEDURE PelneLor_ProBrandDel
    @Brand_ID int
AS
DELETE FROM PelneLor_ProBrand WHERE Brand_ID = @Brand_ID
GO

/* 修改品牌 */
CREATE PROCEDURE PelneLor_ProBrandModify
    @Brand_ID int,
    @Brand_Name nvarchar(100) = NULL,
    @Brand_ProCategoriesID nvarchar(100) = NULL,
    @Brand_CategoriesID int = 0,
    @Brand_Attirbute nvarchar(100) = NULL,
    @Brand_Description nvarchar(max) = NULL,
    @Brand_WhetherCa bit = 0,
    @Brand_Images nvarchar(255) = NULL,
    @Brand_px int = 0
AS
UPDATE PelneLor_ProBrand SET
    Brand_Name = @Brand_Name, Brand_ProCategoriesID = @Brand_ProCategoriesID, Brand_CategoriesID = @Brand_CategoriesID,
    Brand_Attirbute = @Brand_Attirbute, Brand_Description = @Brand_Description, Brand_WhetherCa = @Brand_WhetherCa,
    Brand_Images = @Brand_Images, Brand_px = @Brand_px
WHERE Brand_ID = @Brand_ID
GO

/* 品牌 by id */
CREATE PROCEDURE PelneLor_getProBrand1
    @Brand_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProBrand WHERE Brand_ID = @Brand_ID
GO

/* 所有品牌 (the brand tree is built from Brand_CategoriesID, siblings in Brand_px order) */
CREATE PROCEDURE PelneLor_ProBrand_all
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProBrand ORDER BY Brand_px, Brand_ID
GO

/* 后台添加文章弹出品牌列表检索: upper(<@columnName>) like %@Key% (the key comes upper-cased) */
CREATE PROCEDURE PelneLor_getProBrand
    @columnName nvarchar(100),
    @Key nvarchar(200) = ''
AS
DECLARE @sql nvarchar(1000)
IF @Key IS NULL SET @Key = ''
SET @Key = '%' + @Key + '%'
SET @sql = N'SELECT *, 1 AS PersistStatus FROM PelneLor_ProBrand WHERE UPPER([' + REPLACE(@columnName, ']', ']]')
    + N']) LIKE @Key ORDER BY Brand_px, Brand_ID'
EXEC sp_executesql @sql, N'@Key nvarchar(210)', @Key
GO

/* the brands of a product category: Brand_ProCategoriesID (one id or a comma list of ids) holds @classID */
CREATE PROCEDURE PelneLor_getBrandByClassID
    @classID nvarchar(50)
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProBrand
WHERE ',' + Brand_ProCategoriesID + ',' LIKE '%,' + @classID + ',%'
ORDER BY Brand_px, Brand_ID
GO

-- ============================================================
-- PelneLor_ProCategories (model Pro_Categories)
-- ProC_ParentPath is the comma path of the ancestors: '0' for a top category, '0,3' for a child of 3,
-- '0,3,7' for a child of 7; ProC_RootID is the top category of the branch.
-- ============================================================

/* 分类管理: 添加分类 (path, root and order are worked out here) */
CREATE PROCEDURE PelneLor_ProCategoriesInsert
    @ProC_Name nvarchar(100) = NULL,
    @ProC_FatherID int = 0,
    @ProC_Description nvarchar(max) = NULL
AS
DECLARE @path nvarchar(255)
DECLARE @root int
DECLARE @order int
IF @ProC_FatherID IS NULL SET @ProC_FatherID = 0
SET @path = '0'
SET @root = 0
IF @ProC_FatherID <> 0
    SELECT @path = ProC_ParentPath + ',' + CAST(ProC_ID AS nvarchar(10)), @root = ProC_RootID
    FROM PelneLor_ProCategories WHERE ProC_ID = @ProC_FatherID
SELECT @order = MAX(ProC_OrderID) FROM PelneLor_ProCategories
IF @order IS NULL SET @order = 0
INSERT INTO PelneLor_ProCategories (ProC_Name, ProC_FatherID, ProC_Description, ProC_ParentPath, ProC_RootID, ProC_OrderID, ProC_tuijian)
VALUES (@ProC_Name, @ProC_FatherID, @ProC_Description, @path, @root, @order + 1, 0)
IF @ProC_FatherID = 0
    UPDATE PelneLor_ProCategories SET ProC_RootID = ProC_ID WHERE ProC_ID = SCOPE_IDENTITY()
GO

/* 修改单个分类信息: a new parent moves the category and its whole branch (paths and root) */
CREATE PROCEDURE PelneLor_ProCategoriesModify
    @ProC_ID int,
    @ProC_Name nvarchar(100) = NULL,
    @ProC_FatherID int = 0,
    @ProC_Description nvarchar(max) = NULL
AS
DECLARE @oldPrefix nvarchar(255)
DECLARE @newPrefix nvarchar(255)
DECLARE @path nvarchar(255)
DECLARE @root int
IF @ProC_FatherID IS NULL SET @ProC_FatherID = 0
SELECT @oldPrefix = ProC_ParentPath + ',' + CAST(ProC_ID AS nvarchar(10)) FROM PelneLor_ProCategories WHERE ProC_ID = @ProC_ID
SET @path = '0'
SET @root = @ProC_ID
IF @ProC_FatherID <> 0
    SELECT @path = ProC_ParentPath + ',' + CAST(ProC_ID AS nvarchar(10)), @root = ProC_RootID
    FROM PelneLor_ProCategories WHERE ProC_ID = @ProC_FatherID
SET @newPrefix = @path + ',' + CAST(@ProC_ID AS nvarchar(10))
UPDATE PelneLor_ProCategories SET
    ProC_Name = @ProC_Name, ProC_FatherID = @ProC_FatherID, ProC_Description = @ProC_Description,
    ProC_ParentPath = @path, ProC_RootID = @root
WHERE ProC_ID = @ProC_ID
IF @newPrefix <> @oldPrefix
    UPDATE PelneLor_ProCategories SET
        ProC_ParentPath = @newPrefix + SUBSTRING(ProC_ParentPath, LEN(@oldPrefix) + 1, 255), ProC_RootID = @root
    WHERE ProC_ParentPath = @oldPrefix OR ProC_ParentPath LIKE @oldPrefix + ',%'
GO

/* 通过ID删除单个分类 (the caller removes the children itself) */
CREATE PROCEDURE PelneLor_ProCategoriesDel
    @ProC_ID int
AS
DELETE FROM PelneLor_ProCategories WHERE ProC_ID = @ProC_ID
GO

/* 通过主键返回某一个 */
CREATE PROCEDURE PelneLor_getProCategories1
    @ProC_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProCategories WHERE ProC_ID = @ProC_ID
GO

/* 获取所有的分类信息 (GetAll, no parameter); 搜索 (QuickSearch): <@columnName> like %@Key% */
CREATE PROCEDURE PelneLor_getProCategories
    @columnName nvarchar(100) = NULL,
    @Key nvarchar(255) = NULL
AS
DECLARE @sql nvarchar(1000)
IF @columnName IS NULL OR @columnName = ''
    SELECT *, 1 AS PersistStatus FROM PelneLor_ProCategories ORDER BY ProC_OrderID
ELSE
BEGIN
    IF @Key IS NULL SET @Key = ''
    SET @Key = '%' + @Key + '%'
    SET @sql = N'SELECT *, 1 AS PersistStatus FROM PelneLor_ProCategories WHERE [' + REPLACE(@columnName, ']', ']]')
        + N'] LIKE @Key ORDER BY ProC_ParentPath, ProC_OrderID'
    EXEC sp_executesql @sql, N'@Key nvarchar(260)', @Key
END
GO

/* 通过列名和值返回列表: <@columnName> = @Value */
CREATE PROCEDURE PelneLor_getProCategories2
    @columnName nvarchar(100),
    @Value nvarchar(255) = NULL
AS
DECLARE @sql nvarchar(1000)
SET @sql = N'SELECT *, 1 AS PersistStatus FROM PelneLor_ProCategories WHERE [' + REPLACE(@columnName, ']', ']]')
    + N'] = @Value ORDER BY ProC_OrderID'
EXEC sp_executesql @sql, N'@Value nvarchar(255)', @Value
GO

/* every category, parents before their children (the admin category tree) */
CREATE PROCEDURE PelneLor_getall
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProCategories ORDER BY ProC_ParentPath, ProC_OrderID
GO

-- ============================================================
-- PelneLor_Product (model Product; its rows also carry the category columns PDID, ProC_OrderID, ProC_Name, ProC_ID)
-- ============================================================

/* 增加一条数据: the scalar is the new Pro_ID */
CREATE PROCEDURE PelneLor_ProductCreate
    @ProP_ID nvarchar(100) = NULL,
    @Pro_PValues nvarchar(max) = NULL,
    @Pro_CID nvarchar(100) = NULL,
    @Pro_Name nvarchar(100) = NULL,
    @Pro_MOdel nvarchar(100) = NULL,
    @Pro_NO nvarchar(100) = NULL,
    @Pro_KeyWord nvarchar(100) = NULL,
    @Pro_Description nvarchar(max) = NULL,
    @Pro_ShopPrice decimal(18,2) = NULL,
    @Pro_MarketPrice decimal(18,2) = NULL,
    @Pro_RatingDiscount nvarchar(100) = NULL,
    @Pro_VirtualCurrencies decimal(18,2) = NULL,
    @Pro_Integral decimal(18,2) = NULL,
    @Pro_SmallImages nvarchar(255) = NULL,
    @Pro_MarkPic nvarchar(255) = NULL,
    @Pro_Content nvarchar(max) = NULL,
    @Pro_MetaKeywords nvarchar(100) = NULL,
    @Pro_MetaDescription nvarchar(max) = NULL,
    @Pro_MetaTitle nvarchar(100) = NULL,
    @Pro_Weight decimal(18,2) = NULL,
    @Pro_WeightUnit int = NULL,
    @Pro_Stock int = NULL,
    @Pro_Alarm int = NULL,
    @Pro_AuditCount int = NULL,
    @Pro_Audit int = NULL,
    @Pro_State nvarchar(100) = NULL,
    @Pro_Designation nvarchar(100) = NULL,
    @Pro_RelatingProID nvarchar(max) = NULL,
    @Pro_RelatingArtID nvarchar(max) = NULL,
    @Pro_CreateTime datetime = NULL,
    @Pro_UpdateTime datetime = NULL,
    @Pro_onClicks int = NULL,
    @Pro_IsAllowComment int = NULL,
    @Pro_SaleNum int = NULL,
    @Pro_CostPrice decimal(18,2) = NULL,
    @Pro_AutoUp datetime = NULL,
    @Pro_AutoDown datetime = NULL,
    @Pro_IsAuto int = NULL,
    @Brand_ID int = NULL,
    @ProU_ID int = NULL,
    @Pro_SaleType int = NULL,
    @Pro_IntegralPrice decimal(18,2) = NULL,
    @Pro_Area nvarchar(100) = NULL,
    @Pro_PutoutID int = NULL,
    @Pro_PutoutTypeId int = NULL
AS
INSERT INTO PelneLor_Product (ProP_ID, Pro_PValues, Pro_CID, Pro_Name, Pro_MOdel, Pro_NO, Pro_KeyWord, Pro_Description,
    Pro_ShopPrice, Pro_MarketPrice, Pro_RatingDiscount, Pro_VirtualCurrencies, Pro_Integral, Pro_SmallImages, Pro_MarkPic,
    Pro_Content, Pro_MetaKeywords, Pro_MetaDescription, Pro_MetaTitle, Pro_Weight, Pro_WeightUnit, Pro_Stock, Pro_Alarm,
    Pro_AuditCount, Pro_Audit, Pro_State, Pro_Designation, Pro_RelatingProID, Pro_RelatingArtID, Pro_CreateTime,
    Pro_UpdateTime, Pro_onClicks, Pro_IsAllowComment, Pro_SaleNum, Pro_CostPrice, Pro_AutoUp, Pro_AutoDown, Pro_IsAuto,
    Brand_ID, ProU_ID, Pro_SaleType, Pro_IntegralPrice, Pro_Area, Pro_PutoutID, Pro_PutoutTypeId)
VALUES (@ProP_ID, @Pro_PValues, @Pro_CID, @Pro_Name, @Pro_MOdel, @Pro_NO, @Pro_KeyWord, @Pro_Description,
    @Pro_ShopPrice, @Pro_MarketPrice, @Pro_RatingDiscount, @Pro_VirtualCurrencies, @Pro_Integral, @Pro_SmallImages, @Pro_MarkPic,
    @Pro_Content, @Pro_MetaKeywords, @Pro_MetaDescription, @Pro_MetaTitle, @Pro_Weight, @Pro_WeightUnit, @Pro_Stock, @Pro_Alarm,
    @Pro_AuditCount, @Pro_Audit, @Pro_State, @Pro_Designation, @Pro_RelatingProID, @Pro_RelatingArtID, @Pro_CreateTime,
    @Pro_UpdateTime, @Pro_onClicks, @Pro_IsAllowComment, @Pro_SaleNum, @Pro_CostPrice, @Pro_AutoUp, @Pro_AutoDown, @Pro_IsAuto,
    @Brand_ID, @ProU_ID, @Pro_SaleType, @Pro_IntegralPrice, @Pro_Area, @Pro_PutoutID, @Pro_PutoutTypeId)
SELECT SCOPE_IDENTITY()
GO

/* 更新一条数据 */
CREATE PROCEDURE PelneLor_ProductModify
    @ProP_ID nvarchar(100) = NULL,
    @Pro_PValues nvarchar(max) = NULL,
    @Pro_CID nvarchar(100) = NULL,
    @Pro_Name nvarchar(100) = NULL,
    @Pro_MOdel nvarchar(100) = NULL,
    @Pro_NO nvarchar(100) = NULL,
    @Pro_KeyWord nvarchar(100) = NULL,
    @Pro_Description nvarchar(max) = NULL,
    @Pro_ShopPrice decimal(18,2) = NULL,
    @Pro_MarketPrice decimal(18,2) = NULL,
    @Pro_RatingDiscount nvarchar(100) = NULL,
    @Pro_VirtualCurrencies decimal(18,2) = NULL,
    @Pro_Integral decimal(18,2) = NULL,
    @Pro_SmallImages nvarchar(255) = NULL,
    @Pro_MarkPic nvarchar(255) = NULL,
    @Pro_Content nvarchar(max) = NULL,
    @Pro_MetaKeywords nvarchar(100) = NULL,
    @Pro_MetaDescription nvarchar(max) = NULL,
    @Pro_MetaTitle nvarchar(100) = NULL,
    @Pro_Weight decimal(18,2) = NULL,
    @Pro_WeightUnit int = NULL,
    @Pro_Stock int = NULL,
    @Pro_Alarm int = NULL,
    @Pro_AuditCount int = NULL,
    @Pro_Audit int = NULL,
    @Pro_State nvarchar(100) = NULL,
    @Pro_Designation nvarchar(100) = NULL,
    @Pro_RelatingProID nvarchar(max) = NULL,
    @Pro_RelatingArtID nvarchar(max) = NULL,
    @Pro_CreateTime datetime = NULL,
    @Pro_UpdateTime datetime = NULL,
    @Pro_onClicks int = NULL,
    @Pro_IsAllowComment int = NULL,
    @Pro_SaleNum int = NULL,
    @Pro_CostPrice decimal(18,2) = NULL,
    @Pro_AutoUp datetime = NULL,
    @Pro_AutoDown datetime = NULL,
    @Pro_IsAuto int = NULL,
    @Brand_ID int = NULL,
    @ProU_ID int = NULL,
    @Pro_ID int,
    @Pro_SaleType int = NULL,
    @Pro_IntegralPrice decimal(18,2) = NULL,
    @Pro_Area nvarchar(100) = NULL,
    @Pro_PutoutID int = NULL,
    @Pro_PutoutTypeId int = NULL
AS
UPDATE PelneLor_Product SET
    ProP_ID = @ProP_ID, Pro_PValues = @Pro_PValues, Pro_CID = @Pro_CID, Pro_Name = @Pro_Name, Pro_MOdel = @Pro_MOdel,
    Pro_NO = @Pro_NO, Pro_KeyWord = @Pro_KeyWord, Pro_Description = @Pro_Description, Pro_ShopPrice = @Pro_ShopPrice,
    Pro_MarketPrice = @Pro_MarketPrice, Pro_RatingDiscount = @Pro_RatingDiscount, Pro_VirtualCurrencies = @Pro_VirtualCurrencies,
    Pro_Integral = @Pro_Integral, Pro_SmallImages = @Pro_SmallImages, Pro_MarkPic = @Pro_MarkPic, Pro_Content = @Pro_Content,
    Pro_MetaKeywords = @Pro_MetaKeywords, Pro_MetaDescription = @Pro_MetaDescription, Pro_MetaTitle = @Pro_MetaTitle,
    Pro_Weight = @Pro_Weight, Pro_WeightUnit = @Pro_WeightUnit, Pro_Stock = @Pro_Stock, Pro_Alarm = @Pro_Alarm,
    Pro_AuditCount = @Pro_AuditCount, Pro_Audit = @Pro_Audit, Pro_State = @Pro_State, Pro_Designation = @Pro_Designation,
    Pro_RelatingProID = @Pro_RelatingProID, Pro_RelatingArtID = @Pro_RelatingArtID, Pro_CreateTime = @Pro_CreateTime,
    Pro_UpdateTime = @Pro_UpdateTime, Pro_onClicks = @Pro_onClicks, Pro_IsAllowComment = @Pro_IsAllowComment,
    Pro_SaleNum = @Pro_SaleNum, Pro_CostPrice = @Pro_CostPrice, Pro_AutoUp = @Pro_AutoUp, Pro_AutoDown = @Pro_AutoDown,
    Pro_IsAuto = @Pro_IsAuto, Brand_ID = @Brand_ID, ProU_ID = @ProU_ID, Pro_SaleType = @Pro_SaleType,
    Pro_IntegralPrice = @Pro_IntegralPrice, Pro_Area = @Pro_Area, Pro_PutoutID = @Pro_PutoutID, Pro_PutoutTypeId = @Pro_PutoutTypeId
WHERE Pro_ID = @Pro_ID
GO

/* 根据ID获取产品信息 */
CREATE PROCEDURE PelneLor_getProductID
    @Pro_ID int
AS
SELECT p.*, c.ProC_FatherID AS PDID, c.ProC_OrderID, c.ProC_Name, c.ProC_ID, 1 AS PersistStatus
FROM PelneLor_Product p LEFT OUTER JOIN PelneLor_ProCategories c ON CAST(c.ProC_ID AS nvarchar(20)) = p.Pro_CID
WHERE p.Pro_ID = @Pro_ID
GO

/* 获取所有产品信息 (GetAll, no parameter); 根据属性获取产品信息 (GetList / getcolumn): <@columnName> = @Value and,
   when given, ProP_ID, Pro_CID and Brand_ID */
CREATE PROCEDURE PelneLor_getProduct
    @columnName nvarchar(100) = NULL,
    @Value nvarchar(4000) = NULL,
    @ProP_ID nvarchar(100) = NULL,
    @Pro_CID nvarchar(100) = NULL,
    @Brand_ID nvarchar(100) = NULL
AS
DECLARE @sql nvarchar(4000)
SET @sql = N'SELECT p.*, c.ProC_FatherID AS PDID, c.ProC_OrderID, c.ProC_Name, c.ProC_ID, 1 AS PersistStatus'
    + N' FROM PelneLor_Product p LEFT OUTER JOIN PelneLor_ProCategories c ON CAST(c.ProC_ID AS nvarchar(20)) = p.Pro_CID WHERE 1 = 1'
IF @columnName <> '' SET @sql = @sql + N' AND p.[' + REPLACE(@columnName, ']', ']]') + N'] = @Value'
IF @ProP_ID <> '' SET @sql = @sql + N' AND p.ProP_ID = @ProP_ID'
IF @Pro_CID <> '' SET @sql = @sql + N' AND p.Pro_CID = @Pro_CID'
IF @Brand_ID <> '' SET @sql = @sql + N' AND p.Brand_ID = @Brand_ID'
SET @sql = @sql + N' ORDER BY p.Pro_ID DESC'
EXEC sp_executesql @sql, N'@Value nvarchar(4000), @ProP_ID nvarchar(100), @Pro_CID nvarchar(100), @Brand_ID nvarchar(100)',
    @Value, @ProP_ID, @Pro_CID, @Brand_ID
GO

/* 推荐产品: the products of category @Pro_CID whose <@columnName> holds @Key and whose designation flag at
   position @Pro_Designation is set */
CREATE PROCEDURE PelneLor_getProductSales
    @columnName nvarchar(100) = NULL,
    @Pro_CID int = 0,
    @Key nvarchar(200) = NULL,
    @Pro_Designation nvarchar(10) = NULL
AS
DECLARE @sql nvarchar(2000)
DECLARE @cid nvarchar(20)
DECLARE @flag int
SET @cid = CAST(@Pro_CID AS nvarchar(20))
SET @Key = '%' + @Key + '%'
SET @flag = CAST(@Pro_Designation AS int)
SET @sql = N'SELECT p.*, c.ProC_FatherID AS PDID, c.ProC_OrderID, c.ProC_Name, c.ProC_ID, 1 AS PersistStatus'
    + N' FROM PelneLor_Product p LEFT OUTER JOIN PelneLor_ProCategories c ON CAST(c.ProC_ID AS nvarchar(20)) = p.Pro_CID WHERE 1 = 1'
IF @Pro_CID > 0 SET @sql = @sql + N' AND p.Pro_CID = @cid'
IF @columnName <> '' AND @Key IS NOT NULL SET @sql = @sql + N' AND p.[' + REPLACE(@columnName, ']', ']]') + N'] LIKE @Key'
IF @flag > 0 SET @sql = @sql + N' AND SUBSTRING(p.Pro_Designation, @flag, 1) = ''1'''
SET @sql = @sql + N' ORDER BY p.Pro_ID DESC'
EXEC sp_executesql @sql, N'@cid nvarchar(20), @Key nvarchar(210), @flag int', @cid, @Key, @flag
GO

-- ============================================================
-- PelneLor_ProGallery (product pictures)
-- ============================================================

/* 添加图片; with @ProG_ID (PelneLor_ProGallery.Update calls this procedure too) the picture is rewritten */
CREATE PROCEDURE PelneLor_ProGalleryCreate
    @ProG_ID int = NULL,
    @Pro_ID int = NULL,
    @ProG_ImageAddress nvarchar(1000) = NULL,
    @ProG_Descriptoin nvarchar(3000) = NULL,
    @ProG_Title nvarchar(300) = NULL
AS
IF @ProG_ID IS NULL
BEGIN
    INSERT INTO PelneLor_ProGallery (Pro_ID, ProG_ImageAddress, ProG_Descriptoin, ProG_Title)
    VALUES (@Pro_ID, @ProG_ImageAddress, @ProG_Descriptoin, @ProG_Title)
    SELECT SCOPE_IDENTITY()
END
ELSE
    UPDATE PelneLor_ProGallery SET
        Pro_ID = @Pro_ID, ProG_ImageAddress = @ProG_ImageAddress, ProG_Descriptoin = @ProG_Descriptoin, ProG_Title = @ProG_Title
    WHERE ProG_ID = @ProG_ID
GO

/* 删除图片 */
CREATE PROCEDURE PelneLor_ProGalleryDel
    @ProG_ID int
AS
DELETE FROM PelneLor_ProGallery WHERE ProG_ID = @ProG_ID
GO

/* 得到一个对象实体 */
CREATE PROCEDURE PelneLor_getProGallery_GetModel
    @ProG_ID int
AS
SELECT ProG_ID, Pro_ID, ProG_ImageAddress, ProG_Descriptoin, ProG_Title FROM PelneLor_ProGallery WHERE ProG_ID = @ProG_ID
GO

-- ============================================================
-- PelneLor_ProGift (model Pro_Gift)
-- ============================================================

/* 添加礼品信息介绍 */
CREATE PROCEDURE PelneLor_ProGift_ADD
    @ProG_Name nvarchar(100) = NULL,
    @ProG_Images nvarchar(255) = NULL,
    @ProG_Price decimal(18,2) = NULL,
    @ProG_Ingegral decimal(18,2) = NULL,
    @ProG_Number int = NULL,
    @ProG_Descriptoin nvarchar(max) = NULL
AS
INSERT INTO PelneLor_ProGift (ProG_Name, ProG_Images, ProG_Price, ProG_Ingegral, ProG_Number, ProG_Descriptoin)
VALUES (@ProG_Name, @ProG_Images, @ProG_Price, @ProG_Ingegral, @ProG_Number, @ProG_Descriptoin)
GO

/* 删除礼品信息介绍 */
CREATE PROCEDURE PelneLor_ProGift_Delete
    @ProG_ID int
AS
DELETE FROM PelneLor_ProGift WHERE ProG_ID = @ProG_ID
GO

/* 执行礼品信息介绍的修改操作 */
CREATE PROCEDURE PelneLor_ProGift_Update
    @ProG_ID int,
    @ProG_Name nvarchar(100) = NULL,
    @ProG_Images nvarchar(255) = NULL,
    @ProG_Price decimal(18,2) = NULL,
    @ProG_Ingegral decimal(18,2) = NULL,
    @ProG_Number int = NULL,
    @ProG_Descriptoin nvarchar(max) = NULL
AS
UPDATE PelneLor_ProGift SET
    ProG_Name = @ProG_Name, ProG_Images = @ProG_Images, ProG_Price = @ProG_Price, ProG_Ingegral = @ProG_Ingegral,
    ProG_Number = @ProG_Number, ProG_Descriptoin = @ProG_Descriptoin
WHERE ProG_ID = @ProG_ID
GO

/* 按照条件选择礼品信息介绍列表 */
CREATE PROCEDURE PelneLor_ProGift_GetModel
    @ProG_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProGift WHERE ProG_ID = @ProG_ID
GO

/* 获取视图数据 */
CREATE PROCEDURE PelneLor_ProGift_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProGift ORDER BY ProG_ID DESC
GO

-- ============================================================
-- PelneLor_ProProperty (extended properties of product categories; Pro_ID holds the category ids, comma separated, as
-- ProProperty.aspx's category list posts them)
-- ============================================================

/* 增加一条数据: the scalar is the new ProP_ID (ProProperty.aspx takes 0 as a failure) */
CREATE PROCEDURE PelneLor_ProPropertyCreate
    @Pro_ID nvarchar(100) = NULL,
    @ProP_Filed nvarchar(255) = NULL,
    @ProP_Value nvarchar(max) = NULL,
    @ProP_Type int = NULL,
    @ProP_Term int = NULL,
    @ProP_Order int = NULL
AS
INSERT INTO PelneLor_ProProperty (Pro_ID, ProP_Filed, ProP_Value, ProP_Type, ProP_Term, ProP_Order)
VALUES (@Pro_ID, @ProP_Filed, @ProP_Value, @ProP_Type, @ProP_Term, @ProP_Order)
SELECT SCOPE_IDENTITY()
GO

/* 删除一条数据 */
CREATE PROCEDURE PelneLor_ProPropertyDel
    @ProP_ID int
AS
DELETE FROM PelneLor_ProProperty WHERE ProP_ID = @ProP_ID
GO

/* 更新一条数据 */
CREATE PROCEDURE PelneLor_ProPropertyModify
    @Pro_ID nvarchar(100) = NULL,
    @ProP_Filed nvarchar(255) = NULL,
    @ProP_Value nvarchar(max) = NULL,
    @ProP_Type int = NULL,
    @ProP_Term int = NULL,
    @ProP_Order int = NULL,
    @ProP_ID int
AS
UPDATE PelneLor_ProProperty SET
    Pro_ID = @Pro_ID, ProP_Filed = @ProP_Filed, ProP_Value = @ProP_Value, ProP_Type = @ProP_Type,
    ProP_Term = @ProP_Term, ProP_Order = @ProP_Order
WHERE ProP_ID = @ProP_ID
GO

/* 存储过程得到一个对象实体 */
CREATE PROCEDURE PelneLor_getProProperty_GetModel
    @ProP_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProProperty WHERE ProP_ID = @ProP_ID
GO

/* 获得数据列表 */
CREATE PROCEDURE PelneLor_getProProperty
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProProperty ORDER BY ProP_Order, ProP_ID
GO

/* 按类型查询: the properties of product category @classID: Pro_ID (one id or a comma list of ids) holds @classID */
CREATE PROCEDURE PelneLor_getPropertyByClassID
    @classID nvarchar(100)
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProProperty WHERE ',' + Pro_ID + ',' LIKE '%,' + @classID + ',%' ORDER BY ProP_Order, ProP_ID
GO

-- ============================================================
-- PelneLor_ProUnit (model Pro_Unit)
-- ============================================================

/* 创建 */
CREATE PROCEDURE PelneLor_ProUnit_ADD
    @ProU_Name nvarchar(100) = NULL,
    @ProU_Order int = NULL
AS
INSERT INTO PelneLor_ProUnit (ProU_Name, ProU_Order) VALUES (@ProU_Name, @ProU_Order)
GO

/* 删除 */
CREATE PROCEDURE PelneLor_ProUnit_Delete
    @ProU_ID int
AS
DELETE FROM PelneLor_ProUnit WHERE ProU_ID = @ProU_ID
GO

/* 修改 */
CREATE PROCEDURE PelneLor_ProUnit_Update
    @ProU_ID int,
    @ProU_Name nvarchar(100) = NULL,
    @ProU_Order int = NULL
AS
UPDATE PelneLor_ProUnit SET ProU_Name = @ProU_Name, ProU_Order = @ProU_Order WHERE ProU_ID = @ProU_ID
GO

/* 按编号获取列表 */
CREATE PROCEDURE PelneLor_getProUnit
    @ProU_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProUnit WHERE ProU_ID = @ProU_ID
GO

/* 获取所有列表 */
CREATE PROCEDURE PelneLor_getProUnit1
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_ProUnit ORDER BY ProU_Order, ProU_ID
GO

-- ============================================================
-- PelneLor_SalesPromotion (model Promotion)
-- ============================================================

/* 创建促销 (the caller reads the rows affected) */
CREATE PROCEDURE UP_PelneLor_SalesPromotion_ADD
    @SP_Name varchar(100) = NULL,
    @SP_StartTime datetime = NULL,
    @SP_EndTime datetime = NULL,
    @SP_UserRank varchar(100) = NULL,
    @SP_ProList varchar(max) = NULL,
    @SP_MinConsume float = NULL,
    @SP_MaxConsume float = NULL,
    @SP_Fashion int = NULL,
    @SP_GifiList varchar(max) = NULL,
    @SP_Explain varchar(max) = NULL,
    @SP_M float = NULL,
    @SP_P float = NULL
AS
INSERT INTO PelneLor_SalesPromotion (SP_Name, SP_StartTime, SP_EndTime, SP_UserRank, SP_ProList, SP_MinConsume,
    SP_MaxConsume, SP_Fashion, SP_GifiList, SP_Explain, SP_M, SP_P)
VALUES (@SP_Name, @SP_StartTime, @SP_EndTime, @SP_UserRank, @SP_ProList, @SP_MinConsume,
    @SP_MaxConsume, @SP_Fashion, @SP_GifiList, @SP_Explain, @SP_M, @SP_P)
GO

/* 编辑促销 (the caller reads the rows affected) */
CREATE PROCEDURE UP_PelneLor_SalesPromotion_Update
    @SP_Name varchar(100) = NULL,
    @SP_StartTime datetime = NULL,
    @SP_EndTime datetime = NULL,
    @SP_UserRank varchar(100) = NULL,
    @SP_ProList varchar(max) = NULL,
    @SP_MinConsume float = NULL,
    @SP_MaxConsume float = NULL,
    @SP_Fashion int = NULL,
    @SP_GifiList varchar(max) = NULL,
    @SP_Explain varchar(max) = NULL,
    @SP_Id int,
    @SP_M float = NULL,
    @SP_P float = NULL
AS
UPDATE PelneLor_SalesPromotion SET
    SP_Name = @SP_Name, SP_StartTime = @SP_StartTime, SP_EndTime = @SP_EndTime, SP_UserRank = @SP_UserRank,
    SP_ProList = @SP_ProList, SP_MinConsume = @SP_MinConsume, SP_MaxConsume = @SP_MaxConsume, SP_Fashion = @SP_Fashion,
    SP_GifiList = @SP_GifiList, SP_Explain = @SP_Explain, SP_M = @SP_M, SP_P = @SP_P
WHERE SP_Id = @SP_Id
GO

/* 删除 */
CREATE PROCEDURE UP_PelneLor_SalesPromotion_Delete
    @SP_Id int
AS
DELETE FROM PelneLor_SalesPromotion WHERE SP_Id = @SP_Id
GO

/* 获取全部 */
CREATE PROCEDURE UP_PelneLor_SalesPromotion_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_SalesPromotion ORDER BY SP_Id DESC
GO

/* 获取一条记录 */
CREATE PROCEDURE UP_PelneLor_SalesPromotion_GetModel
    @SP_Id int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_SalesPromotion WHERE SP_Id = @SP_Id
GO

-- ============================================================
-- PelneLor_Wholesale (rank prices of a product)
-- ============================================================

/* 增加 (the caller reads the rows affected) */
CREATE PROCEDURE UP_PelneLor_Wholesale_ADD
    @WS_ProID int = NULL,
    @WS_UserRank varchar(100) = NULL,
    @WS_IsUse int = NULL,
    @WS_RankPriceList varchar(max) = NULL
AS
INSERT INTO PelneLor_Wholesale (WS_ProID, WS_UserRank, WS_IsUse, WS_RankPriceList)
VALUES (@WS_ProID, @WS_UserRank, @WS_IsUse, @WS_RankPriceList)
GO

/* 修改 (the caller reads the rows affected) */
CREATE PROCEDURE UP_PelneLor_Wholesale_Update
    @WS_ProID int = NULL,
    @WS_UserRank varchar(100) = NULL,
    @WS_IsUse int = NULL,
    @WS_RankPriceList varchar(max) = NULL,
    @WS_ID int
AS
UPDATE PelneLor_Wholesale SET
    WS_ProID = @WS_ProID, WS_UserRank = @WS_UserRank, WS_IsUse = @WS_IsUse, WS_RankPriceList = @WS_RankPriceList
WHERE WS_ID = @WS_ID
GO

/* 删除 */
CREATE PROCEDURE UP_PelneLor_Wholesale_Delete
    @WS_Id int
AS
DELETE FROM PelneLor_Wholesale WHERE WS_ID = @WS_Id
GO

/* 查询所有 */
CREATE PROCEDURE UP_PelneLor_Wholesale_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_Wholesale ORDER BY WS_ID DESC
GO

/* 查询根据ID */
CREATE PROCEDURE UP_PelneLor_Wholesale_GetModel
    @WS_Id int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_Wholesale WHERE WS_ID = @WS_Id
GO
