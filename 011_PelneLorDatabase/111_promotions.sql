-- Admin promotions (issue 11): auctions, group-buys and invoice types.
-- Admin/Product/Pro_Auction_Add, Pro_IntePurchaseAdd and invoicemanage (and Membercenter/Dynamic/PaypalProduct)
-- take a Create result of 0 as success: their DAL reads the ADD procedure's scalar, so these procedures insert
-- and return no row.

ALTER PROCEDURE PelneLor_Auction_ADD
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

ALTER PROCEDURE PelneLor_IntePurchase_ADD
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

ALTER PROCEDURE PelneLor_InvoiceManage_ADD
    @IM_Tax nvarchar(100) = NULL,
    @IM_Type nvarchar(100) = NULL
AS
INSERT INTO PelneLor_InvoiceManage (IM_Tax, IM_Type) VALUES (@IM_Tax, @IM_Type)
GO
