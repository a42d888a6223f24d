-- Stored procedures: product promotions (auctions PelneLor_Auction, group purchases PelneLor_IntePurchase).
-- Callers: PelneLor.SQLServerDAL Pro_Auction.cs, Pro_intePurchase.cs.

-- ============================================================
-- PelneLor_Auction
-- ============================================================

/* 添加: no result (Pro_Auction.Create gives 0, which the auction pages take as success) */
CREATE PROCEDURE PelneLor_Auction_ADD
    @Auc_ActName nvarchar(100) = NULL,
    @AUc_ActDescription nvarchar(max) = NULL,
    @Pro_ID int = NULL,
    @Auc_StartTime datetime = NULL,
    @Auc_EndTime datetime = NULL,
    @Auc_Price decimal(18,2) = NULL,
    @Auc_PriceRange decimal(18,2) = NULL,
    @Auc_Deposit decimal(18,2) = NULL,
    @PutoutID int = NULL,
    @PutouttyID int = NULL
AS
INSERT INTO PelneLor_Auction (Auc_ActName, AUc_ActDescription, Pro_ID, Auc_StartTime, Auc_EndTime, Auc_Price, Auc_PriceRange, Auc_Deposit, PutoutID, PutouttyID)
VALUES (@Auc_ActName, @AUc_ActDescription, @Pro_ID, @Auc_StartTime, @Auc_EndTime, @Auc_Price, @Auc_PriceRange, @Auc_Deposit, @PutoutID, @PutouttyID)
GO

/* 删除 */
CREATE PROCEDURE PelneLor_Auction_Delete
    @Auc_ID int
AS
DELETE FROM PelneLor_Auction WHERE Auc_ID = @Auc_ID
GO

/* 修改 */
CREATE PROCEDURE PelneLor_Auction_Update
    @Auc_ID int,
    @Auc_ActName nvarchar(100) = NULL,
    @AUc_ActDescription nvarchar(max) = NULL,
    @Pro_ID int = NULL,
    @Auc_StartTime datetime = NULL,
    @Auc_EndTime datetime = NULL,
    @Auc_Price decimal(18,2) = NULL,
    @Auc_PriceRange decimal(18,2) = NULL,
    @Auc_Deposit decimal(18,2) = NULL,
    @PutoutID int = NULL,
    @PutouttyID int = NULL
AS
UPDATE PelneLor_Auction SET
    Auc_ActName = @Auc_ActName, AUc_ActDescription = @AUc_ActDescription, Pro_ID = @Pro_ID,
    Auc_StartTime = @Auc_StartTime, Auc_EndTime = @Auc_EndTime, Auc_Price = @Auc_Price,
    Auc_PriceRange = @Auc_PriceRange, Auc_Deposit = @Auc_Deposit, PutoutID = @PutoutID, PutouttyID = @PutouttyID
WHERE Auc_ID = @Auc_ID
GO

/* 按编号查询; Auc_ProName is the auctioned product's name */
CREATE PROCEDURE PelneLor_Auction_GetModel
    @Auc_ID int
AS
SELECT a.Auc_ID, a.Auc_ActName, a.AUc_ActDescription, a.Pro_ID, a.Auc_StartTime, a.Auc_EndTime, a.Auc_Price,
    a.Auc_PriceRange, a.Auc_Deposit, a.PutoutID, a.PutouttyID, p.Pro_Name AS Auc_ProName, 1 AS PersistStatus
FROM PelneLor_Auction a LEFT JOIN PelneLor_Product p ON p.Pro_ID = a.Pro_ID
WHERE a.Auc_ID = @Auc_ID
GO

/* 所有拍卖 */
CREATE PROCEDURE PelneLor_Auction_GetList
AS
SELECT a.Auc_ID, a.Auc_ActName, a.AUc_ActDescription, a.Pro_ID, a.Auc_StartTime, a.Auc_EndTime, a.Auc_Price,
    a.Auc_PriceRange, a.Auc_Deposit, a.PutoutID, a.PutouttyID, p.Pro_Name AS Auc_ProName, 1 AS PersistStatus
FROM PelneLor_Auction a LEFT JOIN PelneLor_Product p ON p.Pro_ID = a.Pro_ID
ORDER BY a.Auc_ID DESC
GO

-- ============================================================
-- PelneLor_IntePurchase (group purchase)
-- ============================================================

/* 添加: no result (the group-buy page takes a Create result of 0 as success) */
CREATE PROCEDURE PelneLor_IntePurchase_ADD
    @Pro_ID int = NULL,
    @Pur_ActStartTime datetime = NULL,
    @Pur_ActEndTime datetime = NULL,
    @Pur_Deposit decimal(18,2) = NULL,
    @Pur_Count int = NULL,
    @Pur_LargessIntegral decimal(18,2) = NULL,
    @Pur_ladderCount nvarchar(max) = NULL,
    @Pur_ladderPrice nvarchar(max) = NULL,
    @Pur_ActDescription nvarchar(max) = NULL
AS
INSERT INTO PelneLor_IntePurchase (Pro_ID, Pur_ActStartTime, Pur_ActEndTime, Pur_Deposit, Pur_Count, Pur_LargessIntegral, Pur_ladderCount, Pur_ladderPrice, Pur_ActDescription)
VALUES (@Pro_ID, @Pur_ActStartTime, @Pur_ActEndTime, @Pur_Deposit, @Pur_Count, @Pur_LargessIntegral, @Pur_ladderCount, @Pur_ladderPrice, @Pur_ActDescription)
GO

/* 删除 */
CREATE PROCEDURE PelneLor_IntePurchase_Delete
    @Pur_ID int
AS
DELETE FROM PelneLor_IntePurchase WHERE Pur_ID = @Pur_ID
GO

/* 修改 */
CREATE PROCEDURE PelneLor_IntePurchase_Update
    @Pur_ID int,
    @Pro_ID int = NULL,
    @Pur_ActStartTime datetime = NULL,
    @Pur_ActEndTime datetime = NULL,
    @Pur_Deposit decimal(18,2) = NULL,
    @Pur_Count int = NULL,
    @Pur_LargessIntegral decimal(18,2) = NULL,
    @Pur_ladderCount nvarchar(max) = NULL,
    @Pur_ladderPrice nvarchar(max) = NULL,
    @Pur_ActDescription nvarchar(max) = NULL
AS
UPDATE PelneLor_IntePurchase SET
    Pro_ID = @Pro_ID, Pur_ActStartTime = @Pur_ActStartTime, Pur_ActEndTime = @Pur_ActEndTime,
    Pur_Deposit = @Pur_Deposit, Pur_Count = @Pur_Count, Pur_LargessIntegral = @Pur_LargessIntegral,
    Pur_ladderCount = @Pur_ladderCount, Pur_ladderPrice = @Pur_ladderPrice, Pur_ActDescription = @Pur_ActDescription
WHERE Pur_ID = @Pur_ID
GO

/* 查询单个对象 */
CREATE PROCEDURE PelneLor_IntePurchase_GetModel
    @Pur_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_IntePurchase WHERE Pur_ID = @Pur_ID
GO

/* 查询所有 */
CREATE PROCEDURE PelneLor_IntePurchase_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_IntePurchase ORDER BY Pur_ID DESC
GO
