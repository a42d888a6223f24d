-- Stored procedures: articles, article channels and the basic template tags.
-- Callers: PelneLor.SQLServerDAL VelvilixArticle.cs (sp_Article_onTop / sp_Article_TJ / sp_Article_Pass are chosen
-- at run time by Action_Article), VelvilixChannel.cs; PelneLor.TemplateAction TemplateReplace.cs (Pro_GetTemplate).

-- ============================================================
-- Velvilix_Article
-- ============================================================

/* 添加一条数据: the return value (@RetVal) is the new articleID */
CREATE PROCEDURE sp_Article_Insert
    @_channelID int,
    @_classID int,
    @_title varchar(100),
    @_subTitle varchar(100) = NULL,
    @_author varchar(50) = NULL,
    @_copyFrom varchar(50) = NULL,
    @_linkUrl varchar(100) = NULL,
    @_inputerl varchar(50) = NULL,
    @_editor varchar(50) = NULL,
    @_keyWord varchar(200) = NULL,
    @_hits int = 0,
    @_articleInstr ntext = NULL,
    @_createTime datetime = NULL,
    @_updateTime datetime = NULL,
    @_onTop bit = 0,
    @_elite bit = 0,
    @_content ntext = NULL,
    @_isPic bit = 0,
    @_isPageType bit = 0,
    @_maxCharPerPage int = 0,
    @_stateNow smallint = 0,
    @_picPath varchar(100) = NULL,
    @_AreaStr varchar(100) = NULL
AS
INSERT INTO Velvilix_Article (channelID, classID, title, subTitle, author, copyFrom, linkUrl, inputer, editor, keyWord,
    hits, articleInstr, createTime, updateTime, onTop, elite, content, isPic, isPageType, maxCharPerPage, stateNow,
    PicPath, AreaStr)
VALUES (@_channelID, @_classID, @_title, @_subTitle, @_author, @_copyFrom, @_linkUrl, @_inputerl, @_editor, @_keyWord,
    @_hits, @_articleInstr, @_createTime, @_updateTime, @_onTop, @_elite, @_content, @_isPic, @_isPageType,
    @_maxCharPerPage, @_stateNow, @_picPath, @_AreaStr)
RETURN CAST(SCOPE_IDENTITY() AS int)
GO

/* 根据文章ID修改文章: the return value (@RetVal) is 1 when the article was changed (Article_Modify takes 1 as success) */
CREATE PROCEDURE sp_Article_Update
    @_channelID int,
    @_classID int,
    @_title varchar(100),
    @_subTitle varchar(100) = NULL,
    @_author varchar(50) = NULL,
    @_copyFrom varchar(50) = NULL,
    @_linkUrl varchar(100) = NULL,
    @_inputerl varchar(50) = NULL,
    @_editor varchar(50) = NULL,
    @_keyWord varchar(200) = NULL,
    @_hits int = 0,
    @_articleInstr ntext = NULL,
    @_createTime datetime = NULL,
    @_updateTime datetime = NULL,
    @_onTop bit = 0,
    @_elite bit = 0,
    @_content ntext = NULL,
    @_isPic bit = 0,
    @_isPageType bit = 0,
    @_maxCharPerPage int = 0,
    @_stateNow smallint = 0,
    @_picPath varchar(100) = NULL,
    @_AreaStr varchar(100) = NULL,
    @_articleID int
AS
UPDATE Velvilix_Article SET
    channelID = @_channelID, classID = @_classID, title = @_title, subTitle = @_subTitle, author = @_author,
    copyFrom = @_copyFrom, linkUrl = @_linkUrl, inputer = @_inputerl, editor = @_editor, keyWord = @_keyWord,
    hits = @_hits, articleInstr = @_articleInstr, createTime = @_createTime, updateTime = @_updateTime,
    onTop = @_onTop, elite = @_elite, content = @_content, isPic = @_isPic, isPageType = @_isPageType,
    maxCharPerPage = @_maxCharPerPage, stateNow = @_stateNow, PicPath = @_picPath, AreaStr = @_AreaStr
WHERE articleID = @_articleID
IF @@ROWCOUNT > 0 RETURN 1
RETURN 0
GO

/* 根据文章ID删除文章 (the caller takes 1 row affected as success) */
CREATE PROCEDURE sp_Article_Del
    @articleId int
AS
DELETE FROM Velvilix_Article WHERE articleID = @articleId
GO

/* 根据文章ID查询 单篇文章信息 (AreaId is the article's area list) */
CREATE PROCEDURE sp_Article_SingleSelect
    @articleId int
AS
SELECT *, AreaStr AS AreaId FROM Velvilix_Article WHERE articleID = @articleId
GO

/* 查询文章列表 用于首页: the newest @topID passed articles of class @classID in channel @channelID (0 = any);
   column 1 is the title */
CREATE PROCEDURE sql_getArticleList
    @classID int = 0,
    @channelID int = 0,
    @topID int = 10
AS
SELECT TOP (@topID) articleID, title, updateTime FROM Velvilix_Article
WHERE stateNow = 1 AND (@classID = 0 OR classID = @classID) AND (@channelID = 0 OR channelID = @channelID)
ORDER BY onTop DESC, updateTime DESC
GO

/* 固顶/取消固顶 (Action_Article typeId "onTop") */
CREATE PROCEDURE sp_Article_onTop
    @articleId int,
    @action int
AS
UPDATE Velvilix_Article SET onTop = @action WHERE articleID = @articleId
GO

/* 推荐/取消推荐文章 (Action_Article typeId "TJ") */
CREATE PROCEDURE sp_Article_TJ
    @articleId int,
    @action int
AS
UPDATE Velvilix_Article SET elite = @action WHERE articleID = @articleId
GO

/* 审核/取消审核 (Action_Article typeId "pass") */
CREATE PROCEDURE sp_Article_Pass
    @articleId int,
    @action int
AS
UPDATE Velvilix_Article SET stateNow = @action WHERE articleID = @articleId
GO

-- ============================================================
-- Velvilix_channel
-- ============================================================

/* 验证栏目目录是否存在: the return value (@RetVal) is 1 when a channel already uses the directory */
CREATE PROCEDURE sp_Channel_Dir
    @DirName varchar(80)
AS
DECLARE @n int
SELECT @n = COUNT(*) FROM Velvilix_channel WHERE channelDir = @DirName
IF @n > 0 RETURN 1
RETURN 0
GO

/* 修改栏目: the return value (@RetVal) is 1 when the channel was changed, 0 otherwise */
CREATE PROCEDURE sp_Channel_Update
    @ChannelID int,
    @isOpen int = 1,
    @des varchar(200) = NULL,
    @linkUrl varchar(80) = NULL,
    @indexTemp varchar(80) = NULL,
    @listTemp varchar(80) = NULL,
    @contentTemp varchar(80) = NULL
AS
UPDATE Velvilix_channel SET
    isOpen = @isOpen, channelNote = @des, linkurl = @linkUrl, channelDefTemp = @indexTemp,
    channelLstTemp = @listTemp, channelCntTemp = @contentTemp
WHERE ID = @ChannelID
IF @@ROWCOUNT > 0 RETURN 1
RETURN 0
GO

/* 删除栏目 (the caller returns the rows affected) */
CREATE PROCEDURE sql_deleteCHannel
    @id int
AS
DELETE FROM Velvilix_channel WHERE ID = @id
GO

-- ============================================================
-- YX_CMS (basic template tags of a template scheme)
-- ============================================================

/* 得到基本模板标签: the code of tag @modename in template scheme @TemplateID */
CREATE PROCEDURE Pro_GetTemplate
    @modename nvarchar(100),
    @TemplateID int
AS
SELECT YX_CMS_Code AS YX_CMSContent FROM YX_CMS WHERE YX_CMS_Name = @modename AND YX_TemplateType = @TemplateID
GO
