-- Stored procedures: delivery methods (PelneLor_Deliver), express companies (PelneLor_Express), invoice settings (PelneLor_InvoiceManage).
-- Callers: PelneLor.SQLServerDAL PelneLor_Deliver.cs, Express.cs, InvoiceManage.cs.

-- ============================================================
-- PelneLor_Deliver
-- ============================================================

/* 判断实体是否存在: the caller reads ExecuteNonQuery's row count, so touch the row (1 row affected when it exists) */
CREATE PROCEDURE UP_PelneLor_Deliver_Exists
    @D_ID int
AS
UPDATE PelneLor_Deliver SET D_Name = D_Name WHERE D_ID = @D_ID
GO

/* 增加一条数据: the caller returns the row count */
CREATE PROCEDURE UP_PelneLor_Deliver_ADD
    @D_Name nvarchar(50) = NULL,
    @D_InceptPrice float = NULL,
    @D_InceptWeight float = NULL,
    @D_ArrivePay int = NULL,
    @D_Description nvarchar(1000) = NULL,
    @D_AddPriceLadder float = NULL,
    @D_AddWeightLadder float = NULL,
    @D_BoundPrice nvarchar(1000) = NULL,
    @D_IsSpecial int = NULL,
    @D_IsUsed int = NULL,
    @PutoutID int = NULL,
    @PutoutTyID int = NULL
AS
INSERT INTO PelneLor_Deliver (D_Name, D_InceptPrice, D_InceptWeight, D_ArrivePay, D_Description, D_AddPriceLadder,
    D_AddWeightLadder, D_BoundPrice, D_IsSpecial, D_IsUsed, PutoutID, PutoutTyID)
VALUES (@D_Name, @D_InceptPrice, @D_InceptWeight, @D_ArrivePay, @D_Description, @D_AddPriceLadder,
    @D_AddWeightLadder, @D_BoundPrice, @D_IsSpecial, @D_IsUsed, @PutoutID, @PutoutTyID)
GO

/* 更新一条数据 (the publisher PutoutID/PutoutTyID stays as added) */
CREATE PROCEDURE UP_PelneLor_Deliver_Update
    @D_ID int,
    @D_Name nvarchar(50) = NULL,
    @D_InceptPrice float = NULL,
    @D_InceptWeight float = NULL,
    @D_ArrivePay int = NULL,
    @D_Description nvarchar(1000) = NULL,
    @D_AddPriceLadder float = NULL,
    @D_AddWeightLadder float = NULL,
    @D_BoundPrice nvarchar(1000) = NULL,
    @D_IsSpecial int = NULL,
    @D_IsUsed int = NULL
AS
UPDATE PelneLor_Deliver SET
    D_Name = @D_Name, D_InceptPrice = @D_InceptPrice, D_InceptWeight = @D_InceptWeight, D_ArrivePay = @D_ArrivePay,
    D_Description = @D_Description, D_AddPriceLadder = @D_AddPriceLadder, D_AddWeightLadder = @D_AddWeightLadder,
    D_BoundPrice = @D_BoundPrice, D_IsSpecial = @D_IsSpecial, D_IsUsed = @D_IsUsed
WHERE D_ID = @D_ID
GO

/* 删除一条数据 */
CREATE PROCEDURE UP_PelneLor_Deliver_Delete
    @D_ID int
AS
DELETE FROM PelneLor_Deliver WHERE D_ID = @D_ID
GO

/* 得到一个对象实体 */
CREATE PROCEDURE UP_PelneLor_Deliver_GetModel
    @D_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_Deliver WHERE D_ID = @D_ID
GO

/* 得到所有记录 */
CREATE PROCEDURE UP_PelneLor_Deliver_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_Deliver ORDER BY D_ID
GO

-- ============================================================
-- PelneLor_Express
-- ============================================================

/* 增加一条数据: the caller returns the row count */
CREATE PROCEDURE UP_PelneLor_Express_ADD
    @EX_Name varchar(20) = NULL,
    @EX_FullName varchar(50) = NULL,
    @EX_Address varchar(200) = NULL,
    @EX_Phone varchar(15) = NULL,
    @EX_Person varchar(20) = NULL,
    @EX_NumStr varchar(200) = NULL
AS
INSERT INTO PelneLor_Express (EX_Name, EX_FullName, EX_Address, EX_Phone, EX_Person, EX_NumStr)
VALUES (@EX_Name, @EX_FullName, @EX_Address, @EX_Phone, @EX_Person, @EX_NumStr)
GO

/* 更新一条数据 */
CREATE PROCEDURE UP_PelneLor_Express_Update
    @EX_Id int,
    @EX_Name varchar(20) = NULL,
    @EX_FullName varchar(50) = NULL,
    @EX_Address varchar(200) = NULL,
    @EX_Phone varchar(15) = NULL,
    @EX_Person varchar(20) = NULL,
    @EX_NumStr varchar(200) = NULL
AS
UPDATE PelneLor_Express SET
    EX_Name = @EX_Name, EX_FullName = @EX_FullName, EX_Address = @EX_Address,
    EX_Phone = @EX_Phone, EX_Person = @EX_Person, EX_NumStr = @EX_NumStr
WHERE EX_Id = @EX_Id
GO

/* 删除一条数据 */
CREATE PROCEDURE UP_PelneLor_Express_Delete
    @EX_Id int
AS
DELETE FROM PelneLor_Express WHERE EX_Id = @EX_Id
GO

/* 得到一个对象实体; Exists reads its first column as a scalar, so EX_Id comes first */
CREATE PROCEDURE UP_PelneLor_Express_GetModel
    @EX_Id int
AS
SELECT EX_Id, EX_Name, EX_FullName, EX_Address, EX_Phone, EX_Person, EX_NumStr, 1 AS PersistStatus
FROM PelneLor_Express WHERE EX_Id = @EX_Id
GO

/* 得到所有对象实体 */
CREATE PROCEDURE UP_PelneLor_Express_GetList
AS
SELECT EX_Id, EX_Name, EX_FullName, EX_Address, EX_Phone, EX_Person, EX_NumStr, 1 AS PersistStatus
FROM PelneLor_Express ORDER BY EX_Id
GO

-- ============================================================
-- PelneLor_InvoiceManage (invoice types and tax rates)
-- ============================================================

/* 创建方法: no result (the invoice-type page takes a Create result of 0 as success) */
CREATE PROCEDURE PelneLor_InvoiceManage_ADD
    @IM_Tax nvarchar(100) = NULL,
    @IM_Type nvarchar(100) = NULL
AS
INSERT INTO PelneLor_InvoiceManage (IM_Tax, IM_Type) VALUES (@IM_Tax, @IM_Type)
GO

/* 删除方法 */
CREATE PROCEDURE PelneLor_InvoiceManage_Delete
    @IM_ID int
AS
DELETE FROM PelneLor_InvoiceManage WHERE IM_ID = @IM_ID
GO

/* 修改方法 */
CREATE PROCEDURE PelneLor_InvoiceManage_Update
    @IM_Id int,
    @IM_Tax nvarchar(100) = NULL,
    @IM_Type nvarchar(100) = NULL
AS
UPDATE PelneLor_InvoiceManage SET IM_Tax = @IM_Tax, IM_Type = @IM_Type WHERE IM_ID = @IM_Id
GO

/* 根据编号获取信息 */
CREATE PROCEDURE PelneLor_InvoiceManage_GetModel
    @IM_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_InvoiceManage WHERE IM_ID = @IM_ID
GO

/* 获得发票管理记录 */
CREATE PROCEDURE PelneLor_InvoiceManage_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_InvoiceManage ORDER BY IM_ID
GO
