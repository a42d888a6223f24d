-- Stored procedures: site settings kept as rows (picture watermark PelneLor_DiagramEstablish, mail server PelneLor_MailEstablish).
-- Callers: PelneLor.SQLServerDAL DiagramEstablish.cs, MailEstablish.cs.

-- ============================================================
-- PelneLor_DiagramEstablish (watermark settings)
-- ============================================================

/* Add record: returns the new id */
CREATE PROCEDURE PelneLor_DiagramEstablish_ADD
    @DS_Width nvarchar(100) = NULL,
    @DS_Height nvarchar(100) = NULL,
    @DS_Type nvarchar(100) = NULL,
    @DS_PictureDocument nvarchar(255) = NULL,
    @DS_Transparent nvarchar(100) = NULL,
    @DS_Writing nvarchar(100) = NULL,
    @DS_Position nvarchar(100) = NULL,
    @DS_CharDeaphaneity int = NULL
AS
INSERT INTO PelneLor_DiagramEstablish (DS_Width, DS_Height, DS_Type, DS_PictureDocument, DS_Transparent, DS_Writing, DS_Position, DS_CharDeaphaneity)
VALUES (@DS_Width, @DS_Height, @DS_Type, @DS_PictureDocument, @DS_Transparent, @DS_Writing, @DS_Position, @DS_CharDeaphaneity)
SELECT SCOPE_IDENTITY()
GO

/* Delete record */
CREATE PROCEDURE PelneLor_DiagramEstablish_Delete
    @DS_ID int
AS
DELETE FROM PelneLor_DiagramEstablish WHERE DS_ID = @DS_ID
GO

/* Update record */
CREATE PROCEDURE PelneLor_DiagramEstablish_Update
    @DS_ID int,
    @DS_Width nvarchar(100) = NULL,
    @DS_Height nvarchar(100) = NULL,
    @DS_Type nvarchar(100) = NULL,
    @DS_PictureDocument nvarchar(255) = NULL,
    @DS_Transparent nvarchar(100) = NULL,
    @DS_Writing nvarchar(100) = NULL,
    @DS_Position nvarchar(100) = NULL,
    @DS_CharDeaphaneity int = NULL
AS
UPDATE PelneLor_DiagramEstablish SET
    DS_Width = @DS_Width, DS_Height = @DS_Height, DS_Type = @DS_Type, DS_PictureDocument = @DS_PictureDocument,
    DS_Transparent = @DS_Transparent, DS_Writing = @DS_Writing, DS_Position = @DS_Position,
    DS_CharDeaphaneity = @DS_CharDeaphaneity
WHERE DS_ID = @DS_ID
GO

/* Get records by ID */
CREATE PROCEDURE PelneLor_DiagramEstablish_GetModel
    @DS_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_DiagramEstablish WHERE DS_ID = @DS_ID
GO

/* GetAll */
CREATE PROCEDURE PelneLor_DiagramEstablish_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_DiagramEstablish ORDER BY DS_ID
GO

-- ============================================================
-- PelneLor_MailEstablish (mail server settings)
-- ============================================================

/* 新增一条记录: returns the new id */
CREATE PROCEDURE PelneLor_MailEstablish_ADD
    @Ms_ServerSmtp nvarchar(100) = NULL,
    @Ms_Port nvarchar(100) = NULL,
    @Ms_Email nvarchar(100) = NULL,
    @Ms_Pwd nvarchar(100) = NULL
AS
INSERT INTO PelneLor_MailEstablish (Ms_ServerSmtp, Ms_Port, Ms_Email, Ms_Pwd)
VALUES (@Ms_ServerSmtp, @Ms_Port, @Ms_Email, @Ms_Pwd)
SELECT SCOPE_IDENTITY()
GO

/* 删除一条记录 */
CREATE PROCEDURE PelneLor_MailEstablish_Delete
    @MS_ID int
AS
DELETE FROM PelneLor_MailEstablish WHERE MS_ID = @MS_ID
GO

/* 修改一条记录 */
CREATE PROCEDURE PelneLor_MailEstablish_Update
    @MS_ID int,
    @Ms_ServerSmtp nvarchar(100) = NULL,
    @Ms_Port nvarchar(100) = NULL,
    @Ms_Email nvarchar(100) = NULL,
    @Ms_Pwd nvarchar(100) = NULL
AS
UPDATE PelneLor_MailEstablish SET
    Ms_ServerSmtp = @Ms_ServerSmtp, Ms_Port = @Ms_Port, Ms_Email = @Ms_Email, Ms_Pwd = @Ms_Pwd
WHERE MS_ID = @MS_ID
GO

/* 按编号查询 */
CREATE PROCEDURE PelneLor_MailEstablish_GetModel
    @MS_ID int
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_MailEstablish WHERE MS_ID = @MS_ID
GO

/* 所有记录 */
CREATE PROCEDURE PelneLor_MailEstablish_GetList
AS
SELECT *, 1 AS PersistStatus FROM PelneLor_MailEstablish ORDER BY MS_ID
GO
