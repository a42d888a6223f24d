-- Stored procedures: member accounts (recharge-card account notes, contact addresses, member registration settings).
-- Callers: PelneLor.SQLServerDAL AccountNote.cs, PelneLor_Linkman.cs, Customercsz.cs.

-- ============================================================
-- PelneLor_AccountNote
-- ============================================================

/* 是否存在该记录: a row (non-null scalar) when the note exists, no row otherwise */
CREATE PROCEDURE UP_PelneLor_AccountNote_Exists
    @AN_ID int
AS
SELECT AN_ID FROM PelneLor_AccountNote WHERE AN_ID = @AN_ID
GO

/* 增加一条数据: @AN_ID gets the new id; AccountNote.CheckValidIt calls it without @AN_ID and needs 1 row affected */
CREATE PROCEDURE UP_PelneLor_AccountNote_ADD
    @AN_ID int = NULL OUTPUT,
    @AN_Time datetime = NULL,
    @U_ID int = NULL,
    @AN_Money float = NULL,
    @AN_Card nvarchar(50) = NULL,
    @AN_IsAuditing int = NULL,
    @AN_Type int = NULL
AS
INSERT INTO PelneLor_AccountNote (AN_Time, U_ID, AN_Money, AN_Card, AN_IsAuditing, AN_Type)
VALUES (@AN_Time, @U_ID, @AN_Money, @AN_Card, @AN_IsAuditing, @AN_Type)
SET @AN_ID = SCOPE_IDENTITY()
GO

/* 更新一条数据 */
CREATE PROCEDURE UP_PelneLor_AccountNote_Update
    @AN_ID int,
    @AN_Time datetime = NULL,
    @U_ID int = NULL,
    @AN_Money float = NULL,
    @AN_Card nvarchar(50) = NULL,
    @AN_IsAuditing int = NULL,
    @AN_Type int = NULL
AS
UPDATE PelneLor_AccountNote SET
    AN_Time = @AN_Time, U_ID = @U_ID, AN_Money = @AN_Money, AN_Card = @AN_Card,
    AN_IsAuditing = @AN_IsAuditing, AN_Type = @AN_Type
WHERE AN_ID = @AN_ID
GO

/* 删除一条数据 */
CREATE PROCEDURE UP_PelneLor_AccountNote_Delete
    @AN_ID int
AS
DELETE FROM PelneLor_AccountNote WHERE AN_ID = @AN_ID
GO

/* 得到一个对象实体 */
CREATE PROCEDURE UP_PelneLor_AccountNote_GetModel
    @AN_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_AccountNote WHERE AN_ID = @AN_ID
GO

/* 获得数据列表 */
CREATE PROCEDURE UP_PelneLor_AccountNote_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_AccountNote ORDER BY AN_ID DESC
GO

-- ============================================================
-- PelneLor_Linkman (member contact / delivery addresses)
-- ============================================================

/* 是否存在该记录 */
CREATE PROCEDURE PelneLor_LinkmanExists
    @cConnectId int
AS
SELECT cConnectId FROM PelneLor_Linkman WHERE cConnectId = @cConnectId
GO

/* 增加一条数据: @cConnectId gets the new id */
CREATE PROCEDURE PelneLor_LinkmanCreate
    @cConnectId int OUTPUT,
    @uUserID int = NULL,
    @cConnectName varchar(200) = NULL,
    @cUserName varchar(100) = NULL,
    @cMobile varchar(30) = NULL,
    @state varchar(200) = NULL,
    @city varchar(200) = NULL,
    @county varchar(200) = NULL,
    @addr varchar(1000) = NULL,
    @zip varchar(10) = NULL,
    @cConnectPhone varchar(50) = NULL,
    @cConnectFax varchar(50) = NULL,
    @cEmail varchar(500) = NULL
AS
INSERT INTO PelneLor_Linkman (uUserID, cConnectName, cUserName, cMobile, state, city, county, addr, zip, cConnectPhone, cConnectFax, cEmail)
VALUES (@uUserID, @cConnectName, @cUserName, @cMobile, @state, @city, @county, @addr, @zip, @cConnectPhone, @cConnectFax, @cEmail)
SET @cConnectId = SCOPE_IDENTITY()
GO

/* 更新一条数据 */
CREATE PROCEDURE PelneLor_LinkmanUpdate
    @cConnectId int,
    @uUserID int = NULL,
    @cConnectName varchar(200) = NULL,
    @cUserName varchar(100) = NULL,
    @cMobile varchar(30) = NULL,
    @state varchar(200) = NULL,
    @city varchar(200) = NULL,
    @county varchar(200) = NULL,
    @addr varchar(1000) = NULL,
    @zip varchar(10) = NULL,
    @cConnectPhone varchar(50) = NULL,
    @cConnectFax varchar(50) = NULL,
    @cEmail varchar(500) = NULL
AS
UPDATE PelneLor_Linkman SET
    uUserID = @uUserID, cConnectName = @cConnectName, cUserName = @cUserName, cMobile = @cMobile,
    state = @state, city = @city, county = @county, addr = @addr, zip = @zip,
    cConnectPhone = @cConnectPhone, cConnectFax = @cConnectFax, cEmail = @cEmail
WHERE cConnectId = @cConnectId
GO

/* 删除一条数据 */
CREATE PROCEDURE PelneLor_LinkmanDel
    @cConnectId int
AS
DELETE FROM PelneLor_Linkman WHERE cConnectId = @cConnectId
GO

/* 得到一个对象实体 */
CREATE PROCEDURE PelneLor_LinkmanGetModel
    @cConnectId int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_Linkman WHERE cConnectId = @cConnectId
GO

/* 获得数据列表 */
CREATE PROCEDURE PelneLor_LinkmanGetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_Linkman ORDER BY cConnectId DESC
GO

-- ============================================================
-- PelneLor_CustomerPz (member registration settings, model Customercsz)
-- ============================================================

/* 创建数据: returns the new id */
CREATE PROCEDURE PelneLor_CustomerPz_ADD
    @CP_Email int = NULL,
    @CP_Jzzc nvarchar(100) = NULL,
    @CP_Zcbt nvarchar(100) = NULL,
    @CP_Hdyz int = NULL,
    @CP_Hdyzwtone nvarchar(100) = NULL,
    @CP_Hdyzwttwo nvarchar(100) = NULL,
    @CP_Glyrz int = NULL,
    @CP_Yjyz int = NULL,
    @CP_Fsyzyjlr nvarchar(100) = NULL,
    @CP_Zchssz nvarchar(100) = NULL,
    @CP_Zcsjf nvarchar(100) = NULL,
    @CP_Zhmmfs int = NULL,
    @CP_Dljf decimal(18,2) = NULL,
    @CP_Wthdone nvarchar(100) = NULL,
    @CP_Wthdtwo nvarchar(100) = NULL,
    @CP_Zczsdj int = NULL,
    @CP_Zcdjsl int = NULL,
    @CP_Zsqsj datetime = NULL,
    @CP_Zsjsj datetime = NULL,
    @CP_Hyduyz int = NULL,
    @CP_Hyddl int = NULL,
    @CP_Jzdjrh nvarchar(100) = NULL,
    @CP_Jzyxqbl nvarchar(100) = NULL,
    @CP_Jfdjbl nvarchar(100) = NULL,
    @CP_Jfyxqbl nvarchar(100) = NULL,
    @CP_Djmc nvarchar(100) = NULL,
    @CP_Djdw nvarchar(100) = NULL,
    @CP_Zckx nvarchar(100) = NULL,
    @CP_ByID int = NULL,
    @CP_Kqzc int = NULL
AS
INSERT INTO PelneLor_CustomerPz (CP_Email, CP_Jzzc, CP_Zcbt, CP_Hdyz, CP_Hdyzwtone, CP_Hdyzwttwo, CP_Glyrz, CP_Yjyz,
    CP_Fsyzyjlr, CP_Zchssz, CP_Zcsjf, CP_Zhmmfs, CP_Dljf, CP_Wthdone, CP_Wthdtwo, CP_Zczsdj, CP_Zcdjsl, CP_Zsqsj,
    CP_Zsjsj, CP_Hyduyz, CP_Hyddl, CP_Jzdjrh, CP_Jzyxqbl, CP_Jfdjbl, CP_Jfyxqbl, CP_Djmc, CP_Djdw, CP_Zckx, CP_ByID, CP_Kqzc)
VALUES (@CP_Email, @CP_Jzzc, @CP_Zcbt, @CP_Hdyz, @CP_Hdyzwtone, @CP_Hdyzwttwo, @CP_Glyrz, @CP_Yjyz,
    @CP_Fsyzyjlr, @CP_Zchssz, @CP_Zcsjf, @CP_Zhmmfs, @CP_Dljf, @CP_Wthdone, @CP_Wthdtwo, @CP_Zczsdj, @CP_Zcdjsl, @CP_Zsqsj,
    @CP_Zsjsj, @CP_Hyduyz, @CP_Hyddl, @CP_Jzdjrh, @CP_Jzyxqbl, @CP_Jfdjbl, @CP_Jfyxqbl, @CP_Djmc, @CP_Djdw, @CP_Zckx, @CP_ByID, @CP_Kqzc)
SELECT SCOPE_IDENTITY()
GO

/* 删除数据 */
CREATE PROCEDURE PelneLor_CustomerPz_Delete
    @CP_ID int
AS
DELETE FROM PelneLor_CustomerPz WHERE CP_ID = @CP_ID
GO

/* 修改数据 */
CREATE PROCEDURE PelneLor_CustomerPz_Update
    @CP_ID int,
    @CP_Email int = NULL,
    @CP_Jzzc nvarchar(100) = NULL,
    @CP_Zcbt nvarchar(100) = NULL,
    @CP_Hdyz int = NULL,
    @CP_Hdyzwtone nvarchar(100) = NULL,
    @CP_Hdyzwttwo nvarchar(100) = NULL,
    @CP_Glyrz int = NULL,
    @CP_Yjyz int = NULL,
    @CP_Fsyzyjlr nvarchar(100) = NULL,
    @CP_Zchssz nvarchar(100) = NULL,
    @CP_Zcsjf nvarchar(100) = NULL,
    @CP_Zhmmfs int = NULL,
    @CP_Dljf decimal(18,2) = NULL,
    @CP_Wthdone nvarchar(100) = NULL,
    @CP_Wthdtwo nvarchar(100) = NULL,
    @CP_Zczsdj int = NULL,
    @CP_Zcdjsl int = NULL,
    @CP_Zsqsj datetime = NULL,
    @CP_Zsjsj datetime = NULL,
    @CP_Hyduyz int = NULL,
    @CP_Hyddl int = NULL,
    @CP_Jzdjrh nvarchar(100) = NULL,
    @CP_Jzyxqbl nvarchar(100) = NULL,
    @CP_Jfdjbl nvarchar(100) = NULL,
    @CP_Jfyxqbl nvarchar(100) = NULL,
    @CP_Djmc nvarchar(100) = NULL,
    @CP_Djdw nvarchar(100) = NULL,
    @CP_Zckx nvarchar(100) = NULL,
    @CP_ByID int = NULL,
    @CP_Kqzc int = NULL
AS
UPDATE PelneLor_CustomerPz SET
    CP_Email = @CP_Email, CP_Jzzc = @CP_Jzzc, CP_Zcbt = @CP_Zcbt, CP_Hdyz = @CP_Hdyz,
    CP_Hdyzwtone = @CP_Hdyzwtone, CP_Hdyzwttwo = @CP_Hdyzwttwo, CP_Glyrz = @CP_Glyrz, CP_Yjyz = @CP_Yjyz,
    CP_Fsyzyjlr = @CP_Fsyzyjlr, CP_Zchssz = @CP_Zchssz, CP_Zcsjf = @CP_Zcsjf, CP_Zhmmfs = @CP_Zhmmfs,
    CP_Dljf = @CP_Dljf, CP_Wthdone = @CP_Wthdone, CP_Wthdtwo = @CP_Wthdtwo, CP_Zczsdj = @CP_Zczsdj,
    CP_Zcdjsl = @CP_Zcdjsl, CP_Zsqsj = @CP_Zsqsj, CP_Zsjsj = @CP_Zsjsj, CP_Hyduyz = @CP_Hyduyz,
    CP_Hyddl = @CP_Hyddl, CP_Jzdjrh = @CP_Jzdjrh, CP_Jzyxqbl = @CP_Jzyxqbl, CP_Jfdjbl = @CP_Jfdjbl,
    CP_Jfyxqbl = @CP_Jfyxqbl, CP_Djmc = @CP_Djmc, CP_Djdw = @CP_Djdw, CP_Zckx = @CP_Zckx,
    CP_ByID = @CP_ByID, CP_Kqzc = @CP_Kqzc
WHERE CP_ID = @CP_ID
GO

/* 通过ID查询 (GetId: @CP_ID); Getwt passes the two registration questions and their answers instead */
CREATE PROCEDURE PelneLor_CustomerPz_GetModel
    @CP_ID int = NULL,
    @CP_Hdyzwtone nvarchar(100) = NULL,
    @CP_Hdyzwttwo nvarchar(100) = NULL,
    @CP_Wthdone nvarchar(100) = NULL,
    @CP_Wthdtwo nvarchar(100) = NULL
AS
IF @CP_ID IS NOT NULL
    SELECT *, 1 AS PersistStatus FROM PelneLor_CustomerPz WHERE CP_ID = @CP_ID
ELSE
    SELECT *, 1 AS PersistStatus FROM PelneLor_CustomerPz
    WHERE CP_Hdyzwtone = @CP_Hdyzwtone AND CP_Hdyzwttwo = @CP_Hdyzwttwo
      AND CP_Wthdone = @CP_Wthdone AND CP_Wthdtwo = @CP_Wthdtwo
GO

/* 得到所有客户信息 */
CREATE PROCEDURE PelneLor_CustomerPz_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_CustomerPz ORDER BY CP_ID
GO
