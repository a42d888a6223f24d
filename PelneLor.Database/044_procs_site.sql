-- Stored procedures: questionnaires and their IP limits, the site settings row, store options and site options.
-- Callers: PelneLor.SQLServerDAL Questionnaire.cs, QuestionnaireIp.cs, SystemManage.cs, WebsiteInfo.cs, Websitepz.cs.

-- ============================================================
-- PelneLor_Questionnaire (QA_ID is supplied by the caller)
-- ============================================================

/* 添加问卷调查 (the caller ignores the scalar; QA_ID is not an identity, so none is returned) */
CREATE PROCEDURE PelneLor_Questionnaire_ADD
    @QA_ID nvarchar(100),
    @QA_Name nvarchar(100) = NULL,
    @QA_Describe nvarchar(max) = NULL,
    @QA_IPHand int = NULL,
    @QA_Vote int = NULL,
    @QA_Pwd nvarchar(100) = NULL,
    @QA_Way int = NULL,
    @QA_Endtime datetime = NULL,
    @QA_Rowform nvarchar(100) = NULL,
    @QA_Appearance int = NULL
AS
INSERT INTO PelneLor_Questionnaire (QA_ID, QA_Name, QA_Describe, QA_IPHand, QA_Vote, QA_Pwd, QA_Way, QA_Endtime,
    QA_Rowform, QA_Appearance)
VALUES (@QA_ID, @QA_Name, @QA_Describe, @QA_IPHand, @QA_Vote, @QA_Pwd, @QA_Way, @QA_Endtime,
    @QA_Rowform, @QA_Appearance)
GO

/* 删除问卷调查 */
CREATE PROCEDURE PelneLor_Questionnaire_Delete
    @QA_ID nvarchar(100)
AS
DELETE FROM PelneLor_Questionnaire WHERE QA_ID = @QA_ID
GO

/* 修改问卷调查 */
CREATE PROCEDURE PelneLor_Questionnaire_Update
    @QA_ID nvarchar(100),
    @QA_Name nvarchar(100) = NULL,
    @QA_Describe nvarchar(max) = NULL,
    @QA_IPHand int = NULL,
    @QA_Vote int = NULL,
    @QA_Pwd nvarchar(100) = NULL,
    @QA_Way int = NULL,
    @QA_Endtime datetime = NULL,
    @QA_Rowform nvarchar(100) = NULL,
    @QA_Appearance int = NULL
AS
UPDATE PelneLor_Questionnaire SET
    QA_Name = @QA_Name, QA_Describe = @QA_Describe, QA_IPHand = @QA_IPHand, QA_Vote = @QA_Vote, QA_Pwd = @QA_Pwd,
    QA_Way = @QA_Way, QA_Endtime = @QA_Endtime, QA_Rowform = @QA_Rowform, QA_Appearance = @QA_Appearance
WHERE QA_ID = @QA_ID
GO

/* 查询指定编号、条件的问卷调查 */
CREATE PROCEDURE PelneLor_Questionnaire_GetModel
    @QA_ID nvarchar(100)
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_Questionnaire WHERE QA_ID = @QA_ID
GO

/* 查询全部数据 */
CREATE PROCEDURE PelneLor_Questionnaire_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_Questionnaire ORDER BY QA_ID DESC
GO

-- ============================================================
-- PelneLor_QuestionnaireIp (IP ranges of a questionnaire; QAIP_lx is the list a range belongs to, '0' or '1')
-- ============================================================

/* 添加相关的IP: the scalar is the new QAIP_ID */
CREATE PROCEDURE PelneLor_QuestionnaireIp_ADD
    @QA_ID nvarchar(100) = NULL,
    @QAIP_IPStart nvarchar(100) = NULL,
    @QAIP_IEnd nvarchar(100) = NULL,
    @QAIP_lx nvarchar(100) = NULL
AS
INSERT INTO PelneLor_QuestionnaireIp (QA_ID, QAIP_IPStart, QAIP_IEnd, QAIP_lx)
VALUES (@QA_ID, @QAIP_IPStart, @QAIP_IEnd, @QAIP_lx)
SELECT SCOPE_IDENTITY()
GO

/* 删除相关的IP */
CREATE PROCEDURE PelneLor_QuestionnaireIp_Delete
    @QAIP_ID int
AS
DELETE FROM PelneLor_QuestionnaireIp WHERE QAIP_ID = @QAIP_ID
GO

/* 执行相关IP的修改操作 */
CREATE PROCEDURE PelneLor_QuestionnaireIp_Update
    @QAIP_ID int,
    @QA_ID nvarchar(100) = NULL,
    @QAIP_IPStart nvarchar(100) = NULL,
    @QAIP_IEnd nvarchar(100) = NULL,
    @QAIP_lx nvarchar(100) = NULL
AS
UPDATE PelneLor_QuestionnaireIp SET
    QA_ID = @QA_ID, QAIP_IPStart = @QAIP_IPStart, QAIP_IEnd = @QAIP_IEnd, QAIP_lx = @QAIP_lx
WHERE QAIP_ID = @QAIP_ID
GO

/* 按照条件选择相关的IP列表 (by id) */
CREATE PROCEDURE PelneLor_QuestionnaireIp_GetModel
    @QAIP_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_QuestionnaireIp WHERE QAIP_ID = @QAIP_ID
GO

/* 按照条件选择相关的IP列表 (the ranges of one questionnaire and kind) */
CREATE PROCEDURE PelneLor_QuestionnaireIp_GetModelg
    @QA_ID nvarchar(100),
    @QAIP_lx nvarchar(100)
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_QuestionnaireIp WHERE QA_ID = @QA_ID AND QAIP_lx = @QAIP_lx ORDER BY QAIP_ID
GO

/* 获取视图数据 */
CREATE PROCEDURE PelneLor_QuestionnaireIp_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_QuestionnaireIp ORDER BY QAIP_ID
GO

-- ============================================================
-- PelneLor_System (the site settings row, Sys_ID = 1)
-- ============================================================

/* 检索数据 */
CREATE PROCEDURE PelneLor_getSystem
    @Sys_ID int
AS
SELECT * FROM PelneLor_System WHERE Sys_ID = @Sys_ID
GO

/* 修改方法 */
CREATE PROCEDURE PelneLor_SystemModify
    @Sys_WebName nvarchar(100) = NULL,
    @Sys_Url nvarchar(255) = NULL,
    @Sys_KeyWord nvarchar(100) = NULL,
    @Sys_Describe nvarchar(max) = NULL,
    @Sys_Records nvarchar(100) = NULL,
    @Sys_Email nvarchar(100) = NULL,
    @Sys_Address nvarchar(255) = NULL,
    @Sys_Telephone nvarchar(100) = NULL,
    @Sys_Fax nvarchar(100) = NULL,
    @Sys_Mobile nvarchar(100) = NULL,
    @Sys_MobileForSend nvarchar(100) = NULL,
    @Sys_Copy nvarchar(100) = NULL,
    @Sys_IsColse int = NULL,
    @Sys_ColseExplain nvarchar(max) = NULL,
    @Sys_IsBBSColse int = NULL,
    @Sys_BBSColseExplain nvarchar(max) = NULL,
    @Sys_IsAllowReg int = NULL,
    @Sys_DummyMoney int = NULL,
    @Sys_DummyMoneyNum decimal(18,2) = NULL,
    @Sys_DummyMoneyDateStart datetime = NULL,
    @Sys_DummyMoneyDateEnd datetime = NULL,
    @Sys_IsRegGiveIntegral int = NULL,
    @Sys_RegGiveIntegralNum decimal(18,2) = NULL,
    @Sys_SorceDateStart datetime = NULL,
    @Sys_SorceDateEnd datetime = NULL,
    @Sys_SiteMode int = NULL,
    @Sys_IsAllowWaterMark int = NULL,
    @Sys_WaterMarkPosition int = NULL,
    @Sys_IsAllowImageMark int = NULL,
    @Sys_ImageMarkPosition int = NULL,
    @Sys_ImageDiaphaneity int = NULL,
    @Sys_MarPriPropment decimal(18,2) = NULL,
    @Sys_ConSumeIntegralName nvarchar(100) = NULL,
    @Sys_ProductPrefix nvarchar(100) = NULL,
    @Sys_CommentProduct int = NULL,
    @Sys_OrderRemind int = NULL,
    @Sys_CacheDelay int = NULL,
    @Sys_StatCode nvarchar(max) = NULL,
    @Sys_IsAllowVisitorBuy int = NULL,
    @Sys_Ordered int = NULL,
    @Sys_Payed int = NULL,
    @Sys_Consignment int = NULL,
    @Sys_ID int,
    @Sys_WaterMarkChatacter nvarchar(100) = NULL,
    @Sys_WhetherSendEmail int = NULL,
    @Sys_WhetherRegAuditing int = NULL
AS
UPDATE PelneLor_System SET
    Sys_WebName = @Sys_WebName, Sys_Url = @Sys_Url, Sys_KeyWord = @Sys_KeyWord, Sys_Describe = @Sys_Describe,
    Sys_Records = @Sys_Records, Sys_Email = @Sys_Email, Sys_Address = @Sys_Address, Sys_Telephone = @Sys_Telephone,
    Sys_Fax = @Sys_Fax, Sys_Mobile = @Sys_Mobile, Sys_MobileForSend = @Sys_MobileForSend, Sys_Copy = @Sys_Copy,
    Sys_IsColse = @Sys_IsColse, Sys_ColseExplain = @Sys_ColseExplain, Sys_IsBBSColse = @Sys_IsBBSColse,
    Sys_BBSColseExplain = @Sys_BBSColseExplain, Sys_IsAllowReg = @Sys_IsAllowReg, Sys_DummyMoney = @Sys_DummyMoney,
    Sys_DummyMoneyNum = @Sys_DummyMoneyNum, Sys_DummyMoneyDateStart = @Sys_DummyMoneyDateStart,
    Sys_DummyMoneyDateEnd = @Sys_DummyMoneyDateEnd, Sys_IsRegGiveIntegral = @Sys_IsRegGiveIntegral,
    Sys_RegGiveIntegralNum = @Sys_RegGiveIntegralNum, Sys_SorceDateStart = @Sys_SorceDateStart,
    Sys_SorceDateEnd = @Sys_SorceDateEnd, Sys_SiteMode = @Sys_SiteMode, Sys_IsAllowWaterMark = @Sys_IsAllowWaterMark,
    Sys_WaterMarkPosition = @Sys_WaterMarkPosition, Sys_IsAllowImageMark = @Sys_IsAllowImageMark,
    Sys_ImageMarkPosition = @Sys_ImageMarkPosition, Sys_ImageDiaphaneity = @Sys_ImageDiaphaneity,
    Sys_MarPriPropment = @Sys_MarPriPropment, Sys_ConSumeIntegralName = @Sys_ConSumeIntegralName,
    Sys_ProductPrefix = @Sys_ProductPrefix, Sys_CommentProduct = @Sys_CommentProduct, Sys_OrderRemind = @Sys_OrderRemind,
    Sys_CacheDelay = @Sys_CacheDelay, Sys_StatCode = @Sys_StatCode, Sys_IsAllowVisitorBuy = @Sys_IsAllowVisitorBuy,
    Sys_Ordered = @Sys_Ordered, Sys_Payed = @Sys_Payed, Sys_Consignment = @Sys_Consignment,
    Sys_WaterMarkChatacter = @Sys_WaterMarkChatacter, Sys_WhetherSendEmail = @Sys_WhetherSendEmail,
    Sys_WhetherRegAuditing = @Sys_WhetherRegAuditing
WHERE Sys_ID = @Sys_ID
GO

-- ============================================================
-- PelneLor_WebsiteInfo (store options)
-- ============================================================

/* 创建: the scalar is the new WI_ID */
CREATE PROCEDURE PelneLor_WebsiteInfo_ADD
    @WI_StoreId int = NULL,
    @WI_Gm int = NULL,
    @WI_Spyhlx int = NULL,
    @WI_Msslsz decimal(18,2) = NULL,
    @WI_Ddhqz nvarchar(100) = NULL,
    @WI_Dh nvarchar(100) = NULL,
    @WI_Dq nvarchar(100) = NULL,
    @WI_Yzbm nvarchar(100) = NULL,
    @WI_DJ int = NULL,
    @WI_Slxz int = NULL,
    @WI_Yh int = NULL,
    @WI_Yst int = NULL,
    @WI_Sy int = NULL,
    @WI_Tsysy int = NULL,
    @WI_Wz nvarchar(100) = NULL
AS
INSERT INTO PelneLor_WebsiteInfo (WI_StoreId, WI_Gm, WI_Spyhlx, WI_Msslsz, WI_Ddhqz, WI_Dh, WI_Dq, WI_Yzbm, WI_DJ,
    WI_Slxz, WI_Yh, WI_Yst, WI_Sy, WI_Tsysy, WI_Wz)
VALUES (@WI_StoreId, @WI_Gm, @WI_Spyhlx, @WI_Msslsz, @WI_Ddhqz, @WI_Dh, @WI_Dq, @WI_Yzbm, @WI_DJ,
    @WI_Slxz, @WI_Yh, @WI_Yst, @WI_Sy, @WI_Tsysy, @WI_Wz)
SELECT SCOPE_IDENTITY()
GO

/* 删除 */
CREATE PROCEDURE PelneLor_WebsiteInfo_Delete
    @WI_ID int
AS
DELETE FROM PelneLor_WebsiteInfo WHERE WI_ID = @WI_ID
GO

/* 修改 (WebsitePro.aspx reads the rows affected) */
CREATE PROCEDURE PelneLor_WebsiteInfo_Update
    @WI_ID int,
    @WI_StoreId int = NULL,
    @WI_Gm int = NULL,
    @WI_Spyhlx int = NULL,
    @WI_Msslsz decimal(18,2) = NULL,
    @WI_Ddhqz nvarchar(100) = NULL,
    @WI_Dh nvarchar(100) = NULL,
    @WI_Dq nvarchar(100) = NULL,
    @WI_Yzbm nvarchar(100) = NULL,
    @WI_DJ int = NULL,
    @WI_Slxz int = NULL,
    @WI_Yh int = NULL,
    @WI_Yst int = NULL,
    @WI_Sy int = NULL,
    @WI_Tsysy int = NULL,
    @WI_Wz nvarchar(100) = NULL,
    @WI_GeldMode int = NULL
AS
UPDATE PelneLor_WebsiteInfo SET
    WI_StoreId = @WI_StoreId, WI_Gm = @WI_Gm, WI_Spyhlx = @WI_Spyhlx, WI_Msslsz = @WI_Msslsz, WI_Ddhqz = @WI_Ddhqz,
    WI_Dh = @WI_Dh, WI_Dq = @WI_Dq, WI_Yzbm = @WI_Yzbm, WI_DJ = @WI_DJ, WI_Slxz = @WI_Slxz, WI_Yh = @WI_Yh,
    WI_Yst = @WI_Yst, WI_Sy = @WI_Sy, WI_Tsysy = @WI_Tsysy, WI_Wz = @WI_Wz, WI_GeldMode = @WI_GeldMode
WHERE WI_ID = @WI_ID
GO

/* 使用主键Id查询系统配置信息 */
CREATE PROCEDURE PelneLor_WebsiteInfo_GetModel
    @WI_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_WebsiteInfo WHERE WI_ID = @WI_ID
GO

/* 获取所有行 */
CREATE PROCEDURE PelneLor_WebsiteInfo_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_WebsiteInfo ORDER BY WI_ID
GO

-- ============================================================
-- PelneLor_WebsitePz (site options, row WP_ID = 1)
-- ============================================================

/* 新建WebsitePz对象: the scalar is the new WP_ID (WhetherShop, WhetherSites and SiteHttp keep their defaults) */
CREATE PROCEDURE PelneLor_WebsitePz_ADD
    @WP_Pt nvarchar(100) = NULL,
    @WP_Dh nvarchar(100) = NULL,
    @WP_Cz nvarchar(100) = NULL,
    @WP_Email nvarchar(100) = NULL,
    @WP_Wzdz nvarchar(100) = NULL,
    @WP_Logdz nvarchar(100) = NULL,
    @WP_WbanDZ nvarchar(100) = NULL,
    @WP_Bqxx nvarchar(max) = NULL,
    @WP_Mgjc nvarchar(max) = NULL,
    @WP_Nms nvarchar(max) = NULL,
    @WP_Ms int = NULL,
    @WP_Gb int = NULL,
    @WP_Gbms nvarchar(max) = NULL,
    @WP_Gblt int = NULL,
    @WP_Gbltms nvarchar(max) = NULL,
    @WP_GeneralID int = NULL,
    @WP_Mc nvarchar(100) = NULL,
    @WP_yongfuxieyi nvarchar(max) = NULL
AS
INSERT INTO PelneLor_WebsitePz (WP_Pt, WP_Dh, WP_Cz, WP_Email, WP_Wzdz, WP_Logdz, WP_WbanDZ, WP_Bqxx, WP_Mgjc, WP_Nms,
    WP_Ms, WP_Gb, WP_Gbms, WP_Gblt, WP_Gbltms, WP_GeneralID, WP_Mc, WP_yongfuxieyi)
VALUES (@WP_Pt, @WP_Dh, @WP_Cz, @WP_Email, @WP_Wzdz, @WP_Logdz, @WP_WbanDZ, @WP_Bqxx, @WP_Mgjc, @WP_Nms,
    @WP_Ms, @WP_Gb, @WP_Gbms, @WP_Gblt, @WP_Gbltms, @WP_GeneralID, @WP_Mc, @WP_yongfuxieyi)
SELECT SCOPE_IDENTITY()
GO

/* 删除WebsitePz对象 */
CREATE PROCEDURE PelneLor_WebsitePz_Delete
    @WP_ID int
AS
DELETE FROM PelneLor_WebsitePz WHERE WP_ID = @WP_ID
GO

/* 修改WebsitePz对象 (Website.aspx reads the rows affected) */
CREATE PROCEDURE PelneLor_WebsitePz_Update
    @WP_ID int,
    @WP_Pt nvarchar(100) = NULL,
    @WP_Dh nvarchar(100) = NULL,
    @WP_Cz nvarchar(100) = NULL,
    @WP_Email nvarchar(100) = NULL,
    @WP_Wzdz nvarchar(100) = NULL,
    @WP_Logdz nvarchar(100) = NULL,
    @WP_WbanDZ nvarchar(100) = NULL,
    @WP_Bqxx nvarchar(max) = NULL,
    @WP_Mgjc nvarchar(max) = NULL,
    @WP_Nms nvarchar(max) = NULL,
    @WP_Ms int = NULL,
    @WP_Gb int = NULL,
    @WP_Gbms nvarchar(max) = NULL,
    @WP_Gblt int = NULL,
    @WP_Gbltms nvarchar(max) = NULL,
    @WP_GeneralID int = NULL,
    @WP_Mc nvarchar(100) = NULL,
    @WhetherShop int = NULL,
    @WhetherSites int = NULL,
    @SiteHttp nvarchar(255) = NULL,
    @WP_yongfuxieyi nvarchar(max) = NULL
AS
UPDATE PelneLor_WebsitePz SET
    WP_Pt = @WP_Pt, WP_Dh = @WP_Dh, WP_Cz = @WP_Cz, WP_Email = @WP_Email, WP_Wzdz = @WP_Wzdz, WP_Logdz = @WP_Logdz,
    WP_WbanDZ = @WP_WbanDZ, WP_Bqxx = @WP_Bqxx, WP_Mgjc = @WP_Mgjc, WP_Nms = @WP_Nms, WP_Ms = @WP_Ms, WP_Gb = @WP_Gb,
    WP_Gbms = @WP_Gbms, WP_Gblt = @WP_Gblt, WP_Gbltms = @WP_Gbltms, WP_GeneralID = @WP_GeneralID, WP_Mc = @WP_Mc,
    WhetherShop = @WhetherShop, WhetherSites = @WhetherSites, SiteHttp = @SiteHttp, WP_yongfuxieyi = @WP_yongfuxieyi
WHERE WP_ID = @WP_ID
GO

/* 根据参数，得到WebsitePz对象 */
CREATE PROCEDURE PelneLor_WebsitePz_GetModel
    @WP_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_WebsitePz WHERE WP_ID = @WP_ID
GO

/* 获得WebsitePz对象集合 */
CREATE PROCEDURE PelneLor_WebsitePz_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_WebsitePz ORDER BY WP_ID
GO
