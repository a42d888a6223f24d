/*
 * 108_seed_roles.sql: administrator roles (Admin/Consumer/RoleManage). A role's rights are its rows in
 * PelneLor_Roles_Permissions: a one-digit OperateCode is a PowerType number (1 add, 2 view, 3 delete,
 * 4 modify), which Admin/Default.aspx grants on every module at sign-in; a nine-digit OperateCode grants
 * one module code. Administrators join roles through Admin_Role (Admin/Consumer/RoleMember).
 */

/* A second administrator, without all rights (Admin_Power 1) and in no role yet: user editor, password
   editor888 (FormsAuthentication MD5, upper-case hex, as Admin/Default.aspx hashes it). */
INSERT INTO [PelneLor_Administrators] ([Admin_Name], [Admin_PassWord], [Admin_Popedom], [Admin_LastLoginTime],
	[Admin_LastLoginIP], [Admin_State], [Admin_ManageStartTime], [Admin_ManageEndTime], [Admin_Power],
	[Admin_Radion1], [Admin_Radion2], [Admin_isLogin], [Admin_Role])
VALUES ('editor', '78CFED6499786F46BE5D29A87740F5D1', '', getdate(), '127.0.0.1', 0, '2009-01-01', '2099-12-31', 1,
	0, 0, 0, '')
GO
INSERT INTO [PelneLor_Role] ([RoleName], [Description]) VALUES (N'查看员', N'只能查看管理页面')
GO
INSERT INTO [PelneLor_Roles_Permissions] ([RoleID], [OperateCode]) SELECT [RoleID], 2 FROM [PelneLor_Role] WHERE [RoleName] = N'查看员'
GO
INSERT INTO [PelneLor_Role] ([RoleName], [Description]) VALUES (N'编辑员', N'可以添加、查看和修改，不能删除')
GO
INSERT INTO [PelneLor_Roles_Permissions] ([RoleID], [OperateCode]) SELECT [RoleID], 1 FROM [PelneLor_Role] WHERE [RoleName] = N'编辑员'
GO
INSERT INTO [PelneLor_Roles_Permissions] ([RoleID], [OperateCode]) SELECT [RoleID], 2 FROM [PelneLor_Role] WHERE [RoleName] = N'编辑员'
GO
INSERT INTO [PelneLor_Roles_Permissions] ([RoleID], [OperateCode]) SELECT [RoleID], 4 FROM [PelneLor_Role] WHERE [RoleName] = N'编辑员'
GO
