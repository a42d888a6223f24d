-- Stored procedures: members, member ranks and order (recharge) cards.
-- Callers: PelneLor.SQLServerDAL MemberInfo.cs, MemberRand.cs, OrderCard.cs, AccountNote.cs (PelneLor_OrderCard_Check).

-- ============================================================
-- PelneLor_MemberInfo
-- ============================================================

/* 对象模型: the member with this UID (sent as a string) */
CREATE PROCEDURE PelneLor_MemberInfoGetModelpd
    @UID nvarchar(50)
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_MemberInfo WHERE UID = @UID
GO

/* the members of one rank (uGroupId) */
CREATE PROCEDURE PelneLor_MemberInfo_GetModelhy
    @uGroupId int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_MemberInfo WHERE uGroupId = @uGroupId ORDER BY UID
GO

-- ============================================================
-- PelneLor_MemberRank (model MemberRand)
-- ============================================================

/* 添加会员等级: the scalar is the new Rank_ID */
CREATE PROCEDURE PelneLor_MemberRankCreate
    @Rank_name nvarchar(50) = NULL,
    @Rank_LogoPic nvarchar(255) = NULL,
    @Rank_Discount decimal(18,2) = NULL,
    @Rank_MinScore decimal(18,2) = NULL,
    @Rank_MaxScore decimal(18,2) = NULL,
    @Rank_Priority int = NULL,
    @Rank_IsSpecial int = NULL,
    @Rank_IsShowPrice int = NULL,
    @Rank_Article int = NULL,
    @Rank_Product int = NULL,
    @Rank_ArticleAuditing int = NULL,
    @Rank_ProductAuditing int = NULL,
    @Rank_MaxMoney decimal(18,2) = NULL,
    @Rank_UpgradeMoney decimal(18,2) = NULL,
    @Rank_WhetherUpgrade int = NULL
AS
INSERT INTO PelneLor_MemberRank (Rank_name, Rank_LogoPic, Rank_Discount, Rank_MinScore, Rank_MaxScore, Rank_Priority,
    Rank_IsSpecial, Rank_IsShowPrice, Rank_Article, Rank_Product, Rank_ArticleAuditing, Rank_ProductAuditing,
    Rank_MaxMoney, Rank_UpgradeMoney, Rank_WhetherUpgrade)
VALUES (@Rank_name, @Rank_LogoPic, @Rank_Discount, @Rank_MinScore, @Rank_MaxScore, @Rank_Priority,
    @Rank_IsSpecial, @Rank_IsShowPrice, @Rank_Article, @Rank_Product, @Rank_ArticleAuditing, @Rank_ProductAuditing,
    @Rank_MaxMoney, @Rank_UpgradeMoney, @Rank_WhetherUpgrade)
SELECT SCOPE_IDENTITY()
GO

/* 删除会员等级 */
CREATE PROCEDURE PelneLor_MemberRankDel
    @Rank_ID int
AS
DELETE FROM PelneLor_MemberRank WHERE Rank_ID = @Rank_ID
GO

/* 修改会员等级 */
CREATE PROCEDURE PelneLor_MemberRankModify
    @Rank_name nvarchar(50) = NULL,
    @Rank_LogoPic nvarchar(255) = NULL,
    @Rank_Discount decimal(18,2) = NULL,
    @Rank_MinScore decimal(18,2) = NULL,
    @Rank_MaxScore decimal(18,2) = NULL,
    @Rank_Priority int = NULL,
    @Rank_IsSpecial int = NULL,
    @Rank_IsShowPrice int = NULL,
    @Rank_Article int = NULL,
    @Rank_Product int = NULL,
    @Rank_ArticleAuditing int = NULL,
    @Rank_ProductAuditing int = NULL,
    @Rank_ID int,
    @Rank_MaxMoney decimal(18,2) = NULL,
    @Rank_UpgradeMoney decimal(18,2) = NULL,
    @Rank_WhetherUpgrade int = NULL
AS
UPDATE PelneLor_MemberRank SET
    Rank_name = @Rank_name, Rank_LogoPic = @Rank_LogoPic, Rank_Discount = @Rank_Discount,
    Rank_MinScore = @Rank_MinScore, Rank_MaxScore = @Rank_MaxScore, Rank_Priority = @Rank_Priority,
    Rank_IsSpecial = @Rank_IsSpecial, Rank_IsShowPrice = @Rank_IsShowPrice, Rank_Article = @Rank_Article,
    Rank_Product = @Rank_Product, Rank_ArticleAuditing = @Rank_ArticleAuditing, Rank_ProductAuditing = @Rank_ProductAuditing,
    Rank_MaxMoney = @Rank_MaxMoney, Rank_UpgradeMoney = @Rank_UpgradeMoney, Rank_WhetherUpgrade = @Rank_WhetherUpgrade
WHERE Rank_ID = @Rank_ID
GO

/* 根据前台传过来的等级Id取出信息; without @Rank_ID (GetAll) every rank */
CREATE PROCEDURE PelneLor_getMemberRank
    @Rank_ID int = NULL
AS
IF @Rank_ID IS NULL
    SELECT *, 1 AS PersistStatus FROM PelneLor_MemberRank ORDER BY Rank_ID
ELSE
    SELECT *, 1 AS PersistStatus FROM PelneLor_MemberRank WHERE Rank_ID = @Rank_ID
GO

/* 根据等级Id取出等级信息用于修改 */
CREATE PROCEDURE PelneLor_MemberRank_GetModel
    @Rank_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_MemberRank WHERE Rank_ID = @Rank_ID
GO

-- ============================================================
-- PelneLor_OrderCard
-- ============================================================

/* 添加: the scalar is the new OCW_ID */
CREATE PROCEDURE PelneLor_OrderCardCreate
    @OCW_UpdateDate datetime = NULL,
    @OCW_Type nvarchar(100) = NULL,
    @OCW_CardNumber nvarchar(100) = NULL,
    @OCW_Password nvarchar(100) = NULL,
    @OCW_FaceValue decimal(18,2) = NULL,
    @OCW_Point nvarchar(100) = NULL,
    @OCW_ExpirationDate datetime = NULL,
    @OCW_BusinessAgent nvarchar(100) = NULL,
    @OCW_CreateDate datetime = NULL,
    @Pro_ID int = NULL,
    @OCW_Price decimal(18,2) = NULL,
    @OCW_WhetherSale int = NULL,
    @OCW_Unit nvarchar(100) = NULL,
    @OCW_WhetherRelease int = NULL,
    @OCW_Appearance int = NULL,
    @OCW_OCOrPro int = NULL
AS
INSERT INTO PelneLor_OrderCard (OCW_UpdateDate, OCW_Type, OCW_CardNumber, OCW_Password, OCW_FaceValue, OCW_Point,
    OCW_ExpirationDate, OCW_BusinessAgent, OCW_CreateDate, Pro_ID, OCW_Price, OCW_WhetherSale, OCW_Unit,
    OCW_WhetherRelease, OCW_Appearance, OCW_OCOrPro)
VALUES (@OCW_UpdateDate, @OCW_Type, @OCW_CardNumber, @OCW_Password, @OCW_FaceValue, @OCW_Point,
    @OCW_ExpirationDate, @OCW_BusinessAgent, @OCW_CreateDate, @Pro_ID, @OCW_Price, @OCW_WhetherSale, @OCW_Unit,
    @OCW_WhetherRelease, @OCW_Appearance, @OCW_OCOrPro)
SELECT SCOPE_IDENTITY()
GO

/* 删除 */
CREATE PROCEDURE PelneLor_OrderCardDel
    @OCW_ID int
AS
DELETE FROM PelneLor_OrderCard WHERE OCW_ID = @OCW_ID
GO

/* 修改 (create date, appearance and release state are kept) */
CREATE PROCEDURE PelneLor_OrderCardModify
    @OCW_UpdateDate datetime = NULL,
    @OCW_Type nvarchar(100) = NULL,
    @OCW_CardNumber nvarchar(100) = NULL,
    @OCW_Password nvarchar(100) = NULL,
    @OCW_FaceValue decimal(18,2) = NULL,
    @OCW_Point nvarchar(100) = NULL,
    @OCW_ExpirationDate datetime = NULL,
    @OCW_BusinessAgent nvarchar(100) = NULL,
    @Pro_ID int = NULL,
    @OCW_Price decimal(18,2) = NULL,
    @OCW_WhetherSale int = NULL,
    @OCW_Unit nvarchar(100) = NULL,
    @OCW_ID int,
    @OCW_OCOrPro int = NULL
AS
UPDATE PelneLor_OrderCard SET
    OCW_UpdateDate = @OCW_UpdateDate, OCW_Type = @OCW_Type, OCW_CardNumber = @OCW_CardNumber,
    OCW_Password = @OCW_Password, OCW_FaceValue = @OCW_FaceValue, OCW_Point = @OCW_Point,
    OCW_ExpirationDate = @OCW_ExpirationDate, OCW_BusinessAgent = @OCW_BusinessAgent, Pro_ID = @Pro_ID,
    OCW_Price = @OCW_Price, OCW_WhetherSale = @OCW_WhetherSale, OCW_Unit = @OCW_Unit, OCW_OCOrPro = @OCW_OCOrPro
WHERE OCW_ID = @OCW_ID
GO

/* 按照ID查询 (GetId: @OCW_ID); 按一个字段模糊查询 (QuickSearch: upper(<@columnName>) like %@Key%, the key comes upper-cased);
   查询所有的数据 (GetAll: no parameter) */
CREATE PROCEDURE PelneLor_getOrderCard
    @OCW_ID int = NULL,
    @columnName nvarchar(100) = NULL,
    @Key nvarchar(200) = NULL
AS
DECLARE @sql nvarchar(1000)
IF @OCW_ID IS NOT NULL
    SELECT *, 1 AS PersistStatus FROM PelneLor_OrderCard WHERE OCW_ID = @OCW_ID
ELSE IF @columnName IS NOT NULL AND @columnName <> ''
BEGIN
    SET @sql = N'SELECT *, 1 AS PersistStatus FROM PelneLor_OrderCard WHERE UPPER([' + REPLACE(@columnName, ']', ']]')
        + N']) LIKE @Key ORDER BY OCW_ID DESC'
    SET @Key = '%' + @Key + '%'
    EXEC sp_executesql @sql, N'@Key nvarchar(210)', @Key
END
ELSE
    SELECT *, 1 AS PersistStatus FROM PelneLor_OrderCard ORDER BY OCW_ID DESC
GO

/* 按二个字段查询: <@columnName> = @Value and <@columnName1> = @Value1 (a value may come as a quoted SQL literal,
   e.g. '123', and is unquoted); 所有产品权卡 (GetListAbuth, no parameter, the card list's "Abate" view): the cards
   past their expiry date */
CREATE PROCEDURE PelneLor_getOrderCardSearch
    @columnName nvarchar(100) = NULL,
    @Value nvarchar(200) = NULL,
    @columnName1 nvarchar(100) = NULL,
    @Value1 nvarchar(200) = NULL
AS
DECLARE @sql nvarchar(1000)
IF @columnName IS NULL OR @columnName = ''
    SELECT *, 1 AS PersistStatus FROM PelneLor_OrderCard WHERE OCW_ExpirationDate < GETDATE() ORDER BY OCW_ID DESC
ELSE
BEGIN
    IF LEN(@Value) > 1 AND LEFT(@Value, 1) = '''' AND RIGHT(@Value, 1) = ''''
        SET @Value = REPLACE(SUBSTRING(@Value, 2, LEN(@Value) - 2), '''''', '''')
    IF LEN(@Value1) > 1 AND LEFT(@Value1, 1) = '''' AND RIGHT(@Value1, 1) = ''''
        SET @Value1 = REPLACE(SUBSTRING(@Value1, 2, LEN(@Value1) - 2), '''''', '''')
    SET @sql = N'SELECT *, 1 AS PersistStatus FROM PelneLor_OrderCard WHERE [' + REPLACE(@columnName, ']', ']]')
        + N'] = @Value AND [' + REPLACE(@columnName1, ']', ']]') + N'] = @Value1 ORDER BY OCW_ID DESC'
    EXEC sp_executesql @sql, N'@Value nvarchar(200), @Value1 nvarchar(200)', @Value, @Value1
END
GO

/* 充值卡充值 (AccountNote.CheckValidIt, inside its transaction): marks the card as used by @OCW_UserName;
   only an unexpired, unsold, unused card with this number and password is taken, and the caller needs exactly
   1 row affected, so row counts stay on */
CREATE PROCEDURE PelneLor_OrderCard_Check
    @OCW_UserName varchar(100),
    @OCW_CardNumber varchar(100),
    @OCW_Password varchar(100)
AS
UPDATE PelneLor_OrderCard SET
    OCW_UserName = @OCW_UserName, OCW_WhetherRelease = 1, OCW_FullMoneyDate = GETDATE()
WHERE OCW_CardNumber = @OCW_CardNumber AND OCW_Password = @OCW_Password
    AND (OCW_UserName IS NULL OR OCW_UserName = '')
    AND (OCW_WhetherRelease IS NULL OR OCW_WhetherRelease <> 2)
    AND (OCW_ExpirationDate IS NULL OR OCW_ExpirationDate >= GETDATE())
GO
