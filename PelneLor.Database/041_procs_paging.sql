-- Stored procedures: generic paging and dynamic queries (table, columns, condition and order passed as text).
-- Callers: PelneLor.TemplateAction DataSelect.cs (sp_Data_Page, sp_Data_Page_2, sp_Table_Select),
-- PelneLor.SQLServerDAL MemberInfo.cs / Product.cs (PelneLor_getDataByWhere),
-- SelectQueryString.cs (PelneLor_GetCommonQuery), Communal.cs (PelneLor_BatchDel).
-- Table, column, condition and order arguments are SQL fragments by contract (the callers build them);
-- ids and keys that are values travel as sp_executesql parameters.

-- ============================================================
-- Paging (DataSelect)
-- ============================================================

/* 查询多表数据(联表查询，分页显示): page @PageIndex of @PageSize rows of <@strGetFields> from <@tblName>
   where <@strWhere> (no 'where'), ordered by <@fldName> (@OrderType 1 = desc, 0 = asc);
   result set 0 = the page, result set 1 = the total record count (DataSelect.PageText reads Tables[1].Rows[0][0]) */
CREATE PROCEDURE sp_Data_Page
    @tblName varchar(1000),
    @strGetFields varchar(2000) = '*',
    @fldName varchar(255) = '',
    @PageSize int = 10,
    @PageIndex int = 1,
    @OrderType bit = 0,
    @strWhere varchar(2000) = ''
AS
DECLARE @sql nvarchar(4000)
DECLARE @where nvarchar(2000)
DECLARE @order nvarchar(300)
IF @strGetFields IS NULL OR @strGetFields = '' SET @strGetFields = '*'
IF @strWhere IS NULL SET @strWhere = ''
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @OrderType = 1
    SET @order = ' ORDER BY ' + @fldName + ' DESC'
ELSE
    SET @order = ' ORDER BY ' + @fldName + ' ASC'
IF @strWhere <> ''
    SET @where = ' WHERE (' + @strWhere + ')'
ELSE
    SET @where = ''
IF @PageIndex = 1
    SET @sql = 'SELECT TOP ' + CAST(@PageSize AS varchar(10)) + ' ' + @strGetFields + ' FROM ' + @tblName + @where + @order
ELSE
BEGIN
    SET @sql = 'SELECT TOP ' + CAST(@PageSize AS varchar(10)) + ' ' + @strGetFields + ' FROM ' + @tblName + ' WHERE '
    IF @strWhere <> '' SET @sql = @sql + '(' + @strWhere + ') AND '
    SET @sql = @sql + @fldName + ' NOT IN (SELECT TOP ' + CAST((@PageIndex - 1) * @PageSize AS varchar(10)) + ' ' + @fldName
        + ' FROM ' + @tblName + @where + @order + ')' + @order
END
EXEC (@sql)
SET @sql = 'SELECT COUNT(*) AS Total FROM ' + @tblName + @where
EXEC (@sql)
GO

/* 查询单表数据(功能，分页显示数据): page @PageIndex of @PageSize rows of <@FLDStr> from <@TBLName> where <@WhereStr>,
   key column <@KeyID>, ordered by <@SortStr> (a column list, with or without 'order by'; the key when empty);
   result set 0 = the page, result set 1 = the total record count */
CREATE PROCEDURE sp_Data_Page_2
    @TBLName varchar(250),
    @PageIndex int = 1,
    @PageSize int = 10,
    @FLDStr varchar(1000) = '*',
    @KeyID varchar(255),
    @WhereStr varchar(1000) = '',
    @SortStr varchar(255) = ''
AS
DECLARE @sql nvarchar(4000)
DECLARE @where nvarchar(1200)
DECLARE @order nvarchar(300)
IF @FLDStr IS NULL OR @FLDStr = '' SET @FLDStr = '*'
IF @WhereStr IS NULL SET @WhereStr = ''
IF @SortStr IS NULL SET @SortStr = ''
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
SET @SortStr = LTRIM(@SortStr)
IF @SortStr = ''
    SET @order = ' ORDER BY ' + @KeyID
ELSE IF UPPER(LEFT(@SortStr, 8)) = 'ORDER BY'
    SET @order = ' ' + @SortStr
ELSE
    SET @order = ' ORDER BY ' + @SortStr
IF @WhereStr <> ''
    SET @where = ' WHERE (' + @WhereStr + ')'
ELSE
    SET @where = ''
IF @PageIndex = 1
    SET @sql = 'SELECT TOP ' + CAST(@PageSize AS varchar(10)) + ' ' + @FLDStr + ' FROM ' + @TBLName + @where + @order
ELSE
BEGIN
    SET @sql = 'SELECT TOP ' + CAST(@PageSize AS varchar(10)) + ' ' + @FLDStr + ' FROM ' + @TBLName + ' WHERE '
    IF @WhereStr <> '' SET @sql = @sql + '(' + @WhereStr + ') AND '
    SET @sql = @sql + @KeyID + ' NOT IN (SELECT TOP ' + CAST((@PageIndex - 1) * @PageSize AS varchar(10)) + ' ' + @KeyID
        + ' FROM ' + @TBLName + @where + @order + ')' + @order
END
EXEC (@sql)
SET @sql = 'SELECT COUNT(*) AS Total FROM ' + @TBLName + @where
EXEC (@sql)
GO

/* 查询单表数据: the first <@total> rows ('' or '0' = all rows) of <@columns> ('' or '*' = all columns)
   from <@tblName> where <@where>, ordered by <@orderName> (with or without 'order by'; none when empty) */
CREATE PROCEDURE sp_Table_Select
    @tblName varchar(250),
    @columns varchar(1000) = '*',
    @total varchar(50) = '',
    @where varchar(1000) = '',
    @orderName varchar(255) = ''
AS
DECLARE @sql nvarchar(4000)
IF @columns IS NULL OR @columns = '' SET @columns = '*'
IF @total IS NULL SET @total = ''
IF @where IS NULL SET @where = ''
IF @orderName IS NULL SET @orderName = ''
SET @orderName = LTRIM(@orderName)
SET @sql = 'SELECT '
IF @total <> '' AND @total <> '0' SET @sql = @sql + 'TOP ' + @total + ' '
SET @sql = @sql + @columns + ' FROM ' + @tblName
IF @where <> '' SET @sql = @sql + ' WHERE ' + @where
IF @orderName <> ''
BEGIN
    IF UPPER(LEFT(@orderName, 8)) = 'ORDER BY'
        SET @sql = @sql + ' ' + @orderName
    ELSE
        SET @sql = @sql + ' ORDER BY ' + @orderName
END
EXEC (@sql)
GO

-- ============================================================
-- Dynamic selects and deletes
-- ============================================================

/* 根据条件取数据: SELECT [TOP @num when @num > 0] <@columnList> FROM <@tableName> WHERE <@where> ORDER BY <@order>
   (MemberInfo.userExist, Product.GetSearchKey) */
CREATE PROCEDURE PelneLor_getDataByWhere
    @num int = 0,
    @columnList varchar(2000) = '*',
    @tableName varchar(200),
    @where varchar(1000) = '',
    @order varchar(500) = ''
AS
DECLARE @sql nvarchar(4000)
IF @columnList IS NULL OR @columnList = '' SET @columnList = '*'
SET @sql = 'SELECT '
IF @num > 0 SET @sql = @sql + 'TOP ' + CAST(@num AS varchar(10)) + ' '
SET @sql = @sql + @columnList + ' FROM ' + @tableName
IF @where <> '' SET @sql = @sql + ' WHERE ' + @where
IF @order <> '' SET @sql = @sql + ' ORDER BY ' + @order
EXEC (@sql)
GO

/* 数据必须传到所选遇存储过程：PelneLor_GetCommonQuery — the query read from the XML settings:
   SELECT [TOP @RecordCount] <@Filed> (a list ending with ',') FROM <@TableName> WHERE <@Pro_Designation>;
   the caller leaves out every parameter that the XML does not give */
CREATE PROCEDURE PelneLor_GetCommonQuery
    @RecordCount nvarchar(50) = '',
    @Filed nvarchar(2000) = '*',
    @TableName nvarchar(200),
    @Pro_Designation nvarchar(2000) = ''
AS
DECLARE @sql nvarchar(4000)
IF @RecordCount IS NULL SET @RecordCount = ''
IF @Filed IS NULL SET @Filed = ''
SET @Filed = RTRIM(@Filed)
IF RIGHT(@Filed, 1) = ',' SET @Filed = LEFT(@Filed, LEN(@Filed) - 1)
IF @Filed = '' SET @Filed = '*'
SET @sql = 'SELECT '
IF @RecordCount <> '' AND @RecordCount <> '0' SET @sql = @sql + 'TOP ' + @RecordCount + ' '
SET @sql = @sql + @Filed + ' FROM ' + @TableName
IF @Pro_Designation <> '' SET @sql = @sql + ' WHERE ' + @Pro_Designation
EXEC (@sql)
GO

/* 批量删除: DELETE FROM <@TableName> WHERE <@Field> = each id of the comma list @IDStr */
CREATE PROCEDURE PelneLor_BatchDel
    @TableName nvarchar(200),
    @Field nvarchar(200),
    @IDStr nvarchar(4000)
AS
DECLARE @sql nvarchar(1000)
DECLARE @id nvarchar(50)
DECLARE @pos int
IF @IDStr IS NULL RETURN
SET @sql = N'DELETE FROM [' + REPLACE(@TableName, ']', ']]') + N'] WHERE [' + REPLACE(@Field, ']', ']]') + N'] = @id'
SET @IDStr = @IDStr + ','
SET @pos = CHARINDEX(',', @IDStr)
WHILE @pos > 0
BEGIN
    SET @id = LTRIM(RTRIM(LEFT(@IDStr, @pos - 1)))
    IF @id <> '' EXEC sp_executesql @sql, N'@id nvarchar(50)', @id
    SET @IDStr = SUBSTRING(@IDStr, @pos + 1, 4000)
    SET @pos = CHARINDEX(',', @IDStr)
END
GO
