/*
 * 020_views_functions.sql: the views and scalar functions the PelneLor SQL names.
 */

/* Friend list with the friend's group and contact data (PelneLor.SQLServerDAL Friend.SelectSequelhy). */
CREATE VIEW [VIW_Hycx]
AS
SELECT f.[ID], f.[UserName], f.[FriendName], f.[AddTime], f.[GrouuID], g.[GroupName],
	u.[UEmail] AS [uEMail], m.[cPersonIndex], m.[cQQNumber]
FROM [PelneLor_Friend] f
	LEFT JOIN [PelneLor_HailFellowGroup] g ON g.[ID] = f.[GrouuID]
	LEFT JOIN [PelneLor_UserCommon] u ON u.[UserName] = f.[FriendName]
	LEFT JOIN [PelneLor_MemberInfo] m ON m.[UID] = u.[UID]
GO

/* Friend groups per member: owner's UserName and sl = number of friends in the group
   (PelneLor.SQLServerDAL HailFellowGroup.SelectSequela, shown as the member count on Membercenter/friendManage). */
CREATE VIEW [VIW_HailFellowGroup]
AS
SELECT g.[ID], g.[MemberId], u.[UserName], g.[GroupName], g.[CreateDate], g.[State],
	(SELECT COUNT(*) FROM [PelneLor_Friend] f WHERE f.[GrouuID] = g.[ID]) AS [sl]
FROM [PelneLor_HailFellowGroup] g
	LEFT JOIN [PelneLor_UserCommon] u ON u.[UID] = g.[MemberId]
GO

/* Product units under their old names (PelneLor.SQLServerDAL Pro_Unit.GetListByColumn("Unit_Name", ...) loads
   Model.Pro_Unit from it; Product.Lists.cs reads Unit_Name by Unit_ID). */
CREATE VIEW [PelneLor_Unit]
AS
SELECT [ProU_ID] AS [Unit_ID], [ProU_Name] AS [Unit_Name], [ProU_ID], [ProU_Name], [ProU_Order],
	1 AS [PersistStatus]
FROM [PelneLor_ProUnit]
GO

/* Sales-state flags of a product ("1|0|1|..." as Admin/Product/Product.aspx writes Pro_State)
   as the names of the flags set; positions as the product queries test them. */
CREATE FUNCTION [dbo].[get_sub_restr] (@str nvarchar(100))
RETURNS nvarchar(100)
AS
BEGIN
	RETURN CASE WHEN SUBSTRING(@str, 1, 1) = '1' THEN N'热卖 ' ELSE N'' END
		+ CASE WHEN SUBSTRING(@str, 3, 1) = '1' THEN N'推荐 ' ELSE N'' END
		+ CASE WHEN SUBSTRING(@str, 5, 1) = '1' THEN N'特价 ' ELSE N'' END
		+ CASE WHEN SUBSTRING(@str, 7, 1) = '1' THEN N'促销 ' ELSE N'' END
		+ CASE WHEN SUBSTRING(@str, 9, 1) = '1' THEN N'新品 ' ELSE N'' END
		+ CASE WHEN SUBSTRING(@str, 11, 1) = '1' THEN N'首页 ' ELSE N'' END
END
GO

/* Designation flags of a product (Pro_Designation, same "1|0|..." form) as the names of the
   places it is designated to: the first flag puts it on the mall's product lists. */
CREATE FUNCTION [dbo].[get_sub_str] (@str nvarchar(100))
RETURNS nvarchar(100)
AS
BEGIN
	RETURN CASE WHEN SUBSTRING(@str, 1, 1) = '1' THEN N'商城 ' ELSE N'' END
		+ CASE WHEN SUBSTRING(@str, 3, 1) = '1' THEN N'店铺 ' ELSE N'' END
END
GO
