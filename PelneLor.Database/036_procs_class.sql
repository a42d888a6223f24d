-- Stored procedures: article classes of the information channels (PelneLor_Class, model TBClass).
-- Caller: PelneLor.SQLServerDAL VelvilixChannelClass.cs.
-- A class keeps its tree in three columns: Class_Path is the '|'-joined ids from the top class down to itself
-- (e.g. '3|7|12'; Admin/Article/Channel_Class_Change tests '|'+id+'|' against it), Class_Depth is 1 for a top
-- class, and Class_Order numbers the classes of a channel from 1 in tree order (parent before its subtree),
-- which is the order the pages list them in and indent by depth.

/* 添加栏目数据: RETURN 1 when added, 0 when the parent does not exist */
CREATE PROCEDURE sp_Class_Insert
    @Class_Name varchar(50),
    @Parent_ID int,
    @Class_Des varchar(1000),
    @Channel_ID int
AS
DECLARE @Depth int, @Path nvarchar(255), @Order int, @NewID int
IF @Parent_ID = 0
BEGIN
    SET @Depth = 1
    SET @Path = ''
    SELECT @Order = MAX(Class_Order) FROM PelneLor_Class WHERE Channel_ID = @Channel_ID
END
ELSE
BEGIN
    SELECT @Depth = Class_Depth + 1, @Path = Class_Path FROM PelneLor_Class WHERE Class_ID = @Parent_ID
    IF @Path IS NULL
        RETURN 0
    SELECT @Order = MAX(Class_Order) FROM PelneLor_Class
    WHERE Channel_ID = @Channel_ID AND (Class_ID = @Parent_ID OR Class_Path LIKE @Path + '|%')
END
SET @Order = ISNULL(@Order, 0) + 1
UPDATE PelneLor_Class SET Class_Order = Class_Order + 1 WHERE Channel_ID = @Channel_ID AND Class_Order >= @Order
INSERT INTO PelneLor_Class (Class_Name, Parent_ID, Class_Des, Channel_ID, Class_Depth, Class_Path, Class_Order)
VALUES (@Class_Name, @Parent_ID, @Class_Des, @Channel_ID, @Depth, @Path, @Order)
SET @NewID = SCOPE_IDENTITY()
IF @Parent_ID = 0
    SET @Path = CAST(@NewID AS nvarchar(20))
ELSE
    SET @Path = @Path + '|' + CAST(@NewID AS nvarchar(20))
UPDATE PelneLor_Class SET Class_Path = @Path WHERE Class_ID = @NewID
RETURN 1
GO

/* 根据频道 ID 查询某个频道的栏目数据集 (Class_ID first and Class_Name second: the drop-down reads them by ordinal) */
CREATE PROCEDURE sp_Class_Select
    @Channel_ID int
AS
SELECT Class_ID, Class_Name, Parent_ID, Class_Path, Class_Depth, Class_Order, Class_Des, Channel_ID
FROM PelneLor_Class WHERE Channel_ID = @Channel_ID ORDER BY Class_Order
GO

/* 根据频道 ID 和 上级栏目ID 查询某个频道的栏目数据集 */
CREATE PROCEDURE sp_ClassChannel_Select
    @Parent_ID int,
    @Channel_ID int
AS
SELECT Class_ID, Class_Name, Parent_ID, Class_Path, Class_Depth, Class_Order, Class_Des, Channel_ID
FROM PelneLor_Class WHERE Parent_ID = @Parent_ID AND Channel_ID = @Channel_ID ORDER BY Class_Order
GO

/* 获取栏目显示列表: the classes of channel @item */
CREATE PROCEDURE getClassList
    @item int
AS
SELECT Class_ID, Class_Name, Channel_ID FROM PelneLor_Class WHERE Channel_ID = @item ORDER BY Class_Order
GO

/* 详细版更新栏目 类别名称、类别说明: RETURN 0 when updated, 1 when there is no such class */
CREATE PROCEDURE sp_Class_Update
    @Class_ID int,
    @Class_Name varchar(50),
    @Class_Des varchar(1000)
AS
IF NOT EXISTS (SELECT Class_ID FROM PelneLor_Class WHERE Class_ID = @Class_ID)
    RETURN 1
UPDATE PelneLor_Class SET Class_Name = @Class_Name, Class_Des = @Class_Des WHERE Class_ID = @Class_ID
RETURN 0
GO

/* 简单版更新栏目: move class @Class_ID with its subtree under @Parent_ID (0 = top) in channel @Channel_ID.
   RETURN 0 when moved, 1 when the class or the new parent is missing, 2 when the new parent is the class itself
   or lies in its subtree. */
CREATE PROCEDURE sp_Class_Update_Simple
    @Class_ID int,
    @Parent_ID int,
    @Channel_ID int
AS
DECLARE @OldPath nvarchar(255), @OldDepth int, @OldOrder int, @OldParent int
DECLARE @ParentPath nvarchar(255), @NewPath nvarchar(255), @NewDepth int, @Count int, @Pos int
SELECT @OldPath = Class_Path, @OldDepth = Class_Depth, @OldOrder = Class_Order, @OldParent = Parent_ID
FROM PelneLor_Class WHERE Class_ID = @Class_ID AND Channel_ID = @Channel_ID
IF @OldPath IS NULL
    RETURN 1
IF @Parent_ID = @OldParent
    RETURN 0
IF @Parent_ID = 0
BEGIN
    SET @NewDepth = 1
    SET @NewPath = CAST(@Class_ID AS nvarchar(20))
END
ELSE
BEGIN
    IF @Parent_ID = @Class_ID
        RETURN 2
    SELECT @ParentPath = Class_Path, @NewDepth = Class_Depth + 1
    FROM PelneLor_Class WHERE Class_ID = @Parent_ID AND Channel_ID = @Channel_ID
    IF @ParentPath IS NULL
        RETURN 1
    IF @ParentPath LIKE @OldPath + '|%'
        RETURN 2
    SET @NewPath = @ParentPath + '|' + CAST(@Class_ID AS nvarchar(20))
END
-- take the subtree out of the order (its rows get -1 .. -n in tree order) and close the gap
SELECT @Count = COUNT(*) FROM PelneLor_Class
WHERE Channel_ID = @Channel_ID AND (Class_ID = @Class_ID OR Class_Path LIKE @OldPath + '|%')
UPDATE PelneLor_Class SET Class_Order = @OldOrder - Class_Order - 1
WHERE Channel_ID = @Channel_ID AND (Class_ID = @Class_ID OR Class_Path LIKE @OldPath + '|%')
UPDATE PelneLor_Class SET Class_Order = Class_Order - @Count WHERE Channel_ID = @Channel_ID AND Class_Order > @OldOrder
-- put it back after the new parent's subtree (or after the whole channel for a top class)
IF @Parent_ID = 0
    SELECT @Pos = MAX(Class_Order) FROM PelneLor_Class WHERE Channel_ID = @Channel_ID AND Class_Order > 0
ELSE
    SELECT @Pos = MAX(Class_Order) FROM PelneLor_Class
    WHERE Channel_ID = @Channel_ID AND Class_Order > 0 AND (Class_ID = @Parent_ID OR Class_Path LIKE @ParentPath + '|%')
SET @Pos = ISNULL(@Pos, 0) + 1
UPDATE PelneLor_Class SET Class_Order = Class_Order + @Count WHERE Channel_ID = @Channel_ID AND Class_Order >= @Pos
UPDATE PelneLor_Class SET
    Class_Order = @Pos - Class_Order - 1,
    Class_Depth = Class_Depth + @NewDepth - @OldDepth,
    Class_Path = @NewPath + SUBSTRING(Class_Path, LEN(@OldPath) + 1, 255)
WHERE Channel_ID = @Channel_ID AND Class_Order < 0
UPDATE PelneLor_Class SET Parent_ID = @Parent_ID WHERE Class_ID = @Class_ID
RETURN 0
GO

/* 删除栏: RETURN 0 when deleted, 1 when the class still has subclasses, 2 when there is no such class */
CREATE PROCEDURE sp_Class_Delete
    @Class_ID int
AS
DECLARE @Order int, @Channel int
IF EXISTS (SELECT Class_ID FROM PelneLor_Class WHERE Parent_ID = @Class_ID)
    RETURN 1
SELECT @Order = Class_Order, @Channel = Channel_ID FROM PelneLor_Class WHERE Class_ID = @Class_ID
IF @Channel IS NULL
    RETURN 2
DELETE FROM PelneLor_Class WHERE Class_ID = @Class_ID
UPDATE PelneLor_Class SET Class_Order = Class_Order - 1 WHERE Channel_ID = @Channel AND Class_Order > @Order
RETURN 0
GO
