-- Stored procedures: members' short messages (PelneLor_Manage, model Shortnews).
-- Callers: PelneLor.SQLServerDAL Shortnews.cs, MemberRand.cs (ts).
-- NM_MemberID is the member whose box holds the message; NM_Appearance is the box: 0 drafts, 1 inbox
-- (sent by the administrator or to a group), 2 sent between members (the recipient's inbox and the sender's
-- outbox), 3 deleted. A member's inbox therefore lists boxes 1 and 2 addressed to him.

/* 发送/保存短消息: returns the new id */
CREATE PROCEDURE PelneLor_Manage_ADD
    @NM_MemberID int = NULL,
    @NM_Consignee nvarchar(100) = NULL,
    @NM_Text nvarchar(max) = NULL,
    @NM_Addresser nvarchar(255) = NULL,
    @NM_SendoutTime datetime = NULL,
    @NM_Appearance int = NULL,
    @NM_Read int = NULL,
    @NM_Headline nvarchar(100) = NULL
AS
INSERT INTO PelneLor_Manage (NM_MemberID, NM_Consignee, NM_Text, NM_Addresser, NM_SendoutTime, NM_Appearance, NM_Read, NM_Headline)
VALUES (@NM_MemberID, @NM_Consignee, @NM_Text, @NM_Addresser, @NM_SendoutTime, @NM_Appearance, @NM_Read, @NM_Headline)
SELECT SCOPE_IDENTITY()
GO

/* 修改短消息 */
CREATE PROCEDURE PelneLor_Manage_Update
    @NM_ID int,
    @NM_MemberID int = NULL,
    @NM_Consignee nvarchar(100) = NULL,
    @NM_Text nvarchar(max) = NULL,
    @NM_Addresser nvarchar(255) = NULL,
    @NM_SendoutTime datetime = NULL,
    @NM_Appearance int = NULL,
    @NM_Read int = NULL,
    @NM_Headline nvarchar(100) = NULL
AS
UPDATE PelneLor_Manage SET
    NM_MemberID = @NM_MemberID, NM_Consignee = @NM_Consignee, NM_Text = @NM_Text, NM_Addresser = @NM_Addresser,
    NM_SendoutTime = @NM_SendoutTime, NM_Appearance = @NM_Appearance, NM_Read = @NM_Read, NM_Headline = @NM_Headline
WHERE NM_ID = @NM_ID
GO

/* 移到另一个信箱 (3 = 废件箱) */
CREATE PROCEDURE PelneLor_Manage_Updatedel
    @NM_ID int,
    @NM_Appearance int
AS
UPDATE PelneLor_Manage SET NM_Appearance = @NM_Appearance WHERE NM_ID = @NM_ID
GO

/* 标记已读 */
CREATE PROCEDURE PelneLor_Manage_Updatered
    @NM_ID int,
    @NM_Read int
AS
UPDATE PelneLor_Manage SET NM_Read = @NM_Read WHERE NM_ID = @NM_ID
GO

/* 删除一条短消息 */
CREATE PROCEDURE PelneLor_Manage_Delete
    @NM_ID int
AS
DELETE FROM PelneLor_Manage WHERE NM_ID = @NM_ID
GO

/* 后台管理: 删除某发件人的全部短消息 (@NM_MemberID: the administrator's id that Newdelete passes, no filter) */
CREATE PROCEDURE PelneLor_Manage_DeleteID
    @NM_MemberID int,
    @NM_Addresser nvarchar(255)
AS
DELETE FROM PelneLor_Manage WHERE NM_Addresser = @NM_Addresser
GO

/* 批量删除 1 已过期: messages already read */
CREATE PROCEDURE PelneLor_Manage_DeleteIDt
AS
DELETE FROM PelneLor_Manage WHERE NM_Read = 1
GO

/* 批量删除 2 状态已删除: messages in the deleted box */
CREATE PROCEDURE PelneLor_Manage_DeleteIDst
AS
DELETE FROM PelneLor_Manage WHERE NM_Appearance = 3
GO

/* 批量删除 3 标题已删除: messages without a title */
CREATE PROCEDURE PelneLor_Manage_DeleteIDqt
AS
DELETE FROM PelneLor_Manage WHERE NM_Headline IS NULL OR NM_Headline = ''
GO

/* 批量删除 4 一段时间: messages sent more than 30 days ago */
CREATE PROCEDURE PelneLor_Manage_DeleteIDy
AS
DELETE FROM PelneLor_Manage WHERE NM_SendoutTime < GETDATE() - 30
GO

/* 批量删除 5 清空所有 */
CREATE PROCEDURE PelneLor_Manage_DeleteIDall
AS
DELETE FROM PelneLor_Manage
GO

/* 按编号查询 */
CREATE PROCEDURE PelneLor_Manage_GetModel
    @NM_ID int
AS
SELECT NM_ID, NM_MemberID, NM_Consignee, NM_Text, NM_Addresser, NM_SendoutTime, NM_Appearance, NM_Read, NM_Headline, 1 AS PersistStatus
FROM PelneLor_Manage WHERE NM_ID = @NM_ID
GO

/* 会员某信箱的短消息 */
CREATE PROCEDURE PelneLor_Manage_GetList
    @NM_Appearance int,
    @NM_MemberID int
AS
SELECT NM_ID, NM_MemberID, NM_Consignee, NM_Text, NM_Addresser, NM_SendoutTime, NM_Appearance, NM_Read, NM_Headline, 1 AS PersistStatus
FROM PelneLor_Manage
WHERE NM_MemberID = @NM_MemberID AND (NM_Appearance = @NM_Appearance OR (@NM_Appearance = 1 AND NM_Appearance = 2))
ORDER BY NM_ID DESC
GO

/* 会员某信箱中标题含 @NM_Headline 的短消息 */
CREATE PROCEDURE PelneLor_Manage_GetListtj
    @NM_Appearance int,
    @NM_MemberID int,
    @NM_Headline nvarchar(100)
AS
SELECT NM_ID, NM_MemberID, NM_Consignee, NM_Text, NM_Addresser, NM_SendoutTime, NM_Appearance, NM_Read, NM_Headline, 1 AS PersistStatus
FROM PelneLor_Manage
WHERE NM_MemberID = @NM_MemberID AND (NM_Appearance = @NM_Appearance OR (@NM_Appearance = 1 AND NM_Appearance = 2))
  AND NM_Headline LIKE '%' + @NM_Headline + '%'
ORDER BY NM_ID DESC
GO

/* 会员某信箱中内容含 @NM_Text 的短消息 */
CREATE PROCEDURE PelneLor_Manage_GetListlr
    @NM_Appearance int,
    @NM_MemberID int,
    @NM_Text nvarchar(max)
AS
SELECT NM_ID, NM_MemberID, NM_Consignee, NM_Text, NM_Addresser, NM_SendoutTime, NM_Appearance, NM_Read, NM_Headline, 1 AS PersistStatus
FROM PelneLor_Manage
WHERE NM_MemberID = @NM_MemberID AND (NM_Appearance = @NM_Appearance OR (@NM_Appearance = 1 AND NM_Appearance = 2))
  AND NM_Text LIKE '%' + @NM_Text + '%'
ORDER BY NM_ID DESC
GO

/* 后台管理: 全部会员的短消息 (@NM_MemberID: the administrator's id that NewsManage passes, no filter) */
CREATE PROCEDURE PelneLor_Manage_GetListgl
    @NM_MemberID int
AS
SELECT NM_ID, NM_MemberID, NM_Consignee, NM_Text, NM_Addresser, NM_SendoutTime, NM_Appearance, NM_Read, NM_Headline, 1 AS PersistStatus
FROM PelneLor_Manage
ORDER BY NM_ID DESC
GO

/* 后台管理: 按标题查询全部会员的短消息 */
CREATE PROCEDURE PelneLor_Manage_GetListtjgl
    @NM_MemberID int,
    @NM_Headline nvarchar(100)
AS
SELECT NM_ID, NM_MemberID, NM_Consignee, NM_Text, NM_Addresser, NM_SendoutTime, NM_Appearance, NM_Read, NM_Headline, 1 AS PersistStatus
FROM PelneLor_Manage WHERE NM_Headline LIKE '%' + @NM_Headline + '%'
ORDER BY NM_ID DESC
GO

/* 后台管理: 按内容查询全部会员的短消息 */
CREATE PROCEDURE PelneLor_Manage_GetListlrgl
    @NM_MemberID int,
    @NM_Text nvarchar(max)
AS
SELECT NM_ID, NM_MemberID, NM_Consignee, NM_Text, NM_Addresser, NM_SendoutTime, NM_Appearance, NM_Read, NM_Headline, 1 AS PersistStatus
FROM PelneLor_Manage WHERE NM_Text LIKE '%' + @NM_Text + '%'
ORDER BY NM_ID DESC
GO

/* 会员收件箱中未读短消息的条数 */
CREATE PROCEDURE PelneLor_Manage_ts
    @NM_MemberID int
AS
SELECT COUNT(*) FROM PelneLor_Manage
WHERE NM_MemberID = @NM_MemberID AND NM_Read = 0 AND NM_Appearance IN (1, 2)
GO
