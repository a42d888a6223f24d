-- Stored procedures: advertisements (PelneLor_AdvertiseManage).
-- Caller: PelneLor.SQLServerDAL AdvertiseManage.cs.

/* 插入数据,得到插入编号 */
CREATE PROCEDURE PelneLor_AdvertiseManage_ADD
    @AD_Name nvarchar(100) = NULL,
    @AD_Power int = NULL,
    @AD_StatBrowse int = NULL,
    @AD_StatClick int = NULL,
    @AD_OverdueTime datetime = NULL,
    @AD_Examine int = NULL,
    @AD_UpspreadAdd nvarchar(1000) = NULL,
    @AD_SizeBreadth nvarchar(100) = NULL,
    @AD_Hight nvarchar(100) = NULL,
    @AD_LinkAddress nvarchar(255) = NULL,
    @AD_Hint nvarchar(100) = NULL,
    @AD_BackgorTarget int = NULL,
    @AD_Advertisecont nvarchar(max) = NULL,
    @AD_BrowseCount int = NULL,
    @AD_ClickCount int = NULL,
    @AD_lx int = NULL
AS
INSERT INTO PelneLor_AdvertiseManage (AD_Name, AD_Power, AD_StatBrowse, AD_StatClick, AD_OverdueTime, AD_Examine,
    AD_UpspreadAdd, AD_SizeBreadth, AD_Hight, AD_LinkAddress, AD_Hint, AD_BackgorTarget, AD_Advertisecont,
    AD_BrowseCount, AD_ClickCount, AD_lx)
VALUES (@AD_Name, @AD_Power, @AD_StatBrowse, @AD_StatClick, @AD_OverdueTime, @AD_Examine,
    @AD_UpspreadAdd, @AD_SizeBreadth, @AD_Hight, @AD_LinkAddress, @AD_Hint, @AD_BackgorTarget, @AD_Advertisecont,
    @AD_BrowseCount, @AD_ClickCount, @AD_lx)
SELECT SCOPE_IDENTITY()
GO

/* 根据编号删除数据 */
CREATE PROCEDURE PelneLor_AdvertiseManage_Delete
    @AD_ID int
AS
DELETE FROM PelneLor_AdvertiseManage WHERE AD_ID = @AD_ID
GO

/* 修改数据 */
CREATE PROCEDURE PelneLor_AdvertiseManage_Update
    @AD_ID int,
    @AD_Name nvarchar(100) = NULL,
    @AD_Power int = NULL,
    @AD_StatBrowse int = NULL,
    @AD_StatClick int = NULL,
    @AD_OverdueTime datetime = NULL,
    @AD_Examine int = NULL,
    @AD_UpspreadAdd nvarchar(1000) = NULL,
    @AD_SizeBreadth nvarchar(100) = NULL,
    @AD_Hight nvarchar(100) = NULL,
    @AD_LinkAddress nvarchar(255) = NULL,
    @AD_Hint nvarchar(100) = NULL,
    @AD_BackgorTarget int = NULL,
    @AD_Advertisecont nvarchar(max) = NULL,
    @AD_BrowseCount int = NULL,
    @AD_ClickCount int = NULL,
    @AD_lx int = NULL
AS
UPDATE PelneLor_AdvertiseManage SET
    AD_Name = @AD_Name, AD_Power = @AD_Power, AD_StatBrowse = @AD_StatBrowse, AD_StatClick = @AD_StatClick,
    AD_OverdueTime = @AD_OverdueTime, AD_Examine = @AD_Examine, AD_UpspreadAdd = @AD_UpspreadAdd,
    AD_SizeBreadth = @AD_SizeBreadth, AD_Hight = @AD_Hight, AD_LinkAddress = @AD_LinkAddress, AD_Hint = @AD_Hint,
    AD_BackgorTarget = @AD_BackgorTarget, AD_Advertisecont = @AD_Advertisecont, AD_BrowseCount = @AD_BrowseCount,
    AD_ClickCount = @AD_ClickCount, AD_lx = @AD_lx
WHERE AD_ID = @AD_ID
GO

/* 按编号查询 */
CREATE PROCEDURE PelneLor_AdvertiseManage_GetModel
    @AD_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_AdvertiseManage WHERE AD_ID = @AD_ID
GO

/* 广告管理列表 */
CREATE PROCEDURE PelneLor_AdvertiseManage_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_AdvertiseManage ORDER BY AD_ID DESC
GO
