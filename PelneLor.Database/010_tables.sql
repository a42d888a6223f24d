/*
 * 010_tables.sql: the PelneLor tables (SQL Server).
 *
 * Every table the code names in its SQL text, its stored-procedure callers and its model classes
 * (PelneLor.Model), with the columns those use. Types come from the SqlDbType/size of the
 * parameters where one is given, else from the model property; text that a multi-line form field or
 * a procedure's nvarchar(max) parameter takes is nvarchar(max). Keys are IDENTITY where the code
 * reads back scope_identity()/@@identity or an output id; numeric columns default to 0 and
 * creation times to getdate() where an insert leaves them out. PelneLor_Unit is a view over
 * PelneLor_ProUnit (020_views_functions.sql).
 */

CREATE TABLE [PelneLor_AccountNote] (
	[AN_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AN_Time] datetime NULL,
	[U_ID] int NULL DEFAULT 0,
	[AN_Money] float NULL DEFAULT 0,
	[AN_Card] nvarchar(50) NULL,
	[AN_IsAuditing] int NULL DEFAULT 0,
	[AN_Type] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Administrators] (
	[Admin_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Admin_Name] varchar(50) NULL,
	[Admin_PassWord] nvarchar(100) NULL,
	[Admin_Popedom] nvarchar(100) NULL,
	[Admin_LastLoginTime] datetime NULL,
	[Admin_LastLoginIP] nvarchar(100) NULL,
	[Admin_State] int NULL DEFAULT 0,
	[Admin_ManageStartTime] datetime NULL,
	[Admin_ManageEndTime] datetime NULL,
	[Admin_Power] int NULL DEFAULT 0,
	[Admin_Radion1] int NULL DEFAULT 0,
	[Admin_Radion2] int NULL DEFAULT 0,
	[Admin_isLogin] int NULL DEFAULT 0,
	[Admin_Role] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_AdvertiseManage] (
	[AD_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AD_Name] nvarchar(100) NULL,
	[AD_Power] int NULL DEFAULT 0,
	[AD_StatBrowse] int NULL DEFAULT 0,
	[AD_StatClick] int NULL DEFAULT 0,
	[AD_OverdueTime] datetime NULL,
	[AD_Examine] int NULL DEFAULT 0,
	[AD_UpspreadAdd] nvarchar(1000) NULL,
	[AD_SizeBreadth] nvarchar(100) NULL,
	[AD_Hight] nvarchar(100) NULL,
	[AD_LinkAddress] nvarchar(255) NULL,
	[AD_Hint] nvarchar(100) NULL,
	[AD_BackgorTarget] int NULL DEFAULT 0,
	[AD_Advertisecont] nvarchar(max) NULL,
	[AD_BrowseCount] int NULL DEFAULT 0,
	[AD_ClickCount] int NULL DEFAULT 0,
	[AD_lx] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Auction] (
	[Auc_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Pro_ID] int NULL DEFAULT 0,
	[PutoutID] int NULL DEFAULT 0,
	[Auc_ActName] nvarchar(100) NULL,
	[AUc_ActDescription] nvarchar(max) NULL,
	[Auc_StartTime] datetime NULL,
	[Auc_EndTime] datetime NULL,
	[Auc_Price] decimal(18,2) NULL DEFAULT 0,
	[Auc_PriceRange] decimal(18,2) NULL DEFAULT 0,
	[Auc_Deposit] decimal(18,2) NULL DEFAULT 0,
	[PutouttyID] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_AuctionPrice] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserName] nvarchar(100) NULL,
	[OrderNo] nvarchar(100) NULL,
	[Pro_Id] int NULL DEFAULT 0,
	[AuctionPrice] decimal(18,2) NULL DEFAULT 0,
	[Auctiondate] datetime NULL,
	[BuyCount] int NULL DEFAULT 0,
	[State] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_backtradingpro] (
	[btid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[btType] int NULL DEFAULT 0,
	[name] nvarchar(100) NULL,
	[address] nvarchar(255) NULL,
	[phone] nvarchar(100) NULL,
	[mobilephone] nvarchar(100) NULL,
	[orderid] nvarchar(100) NULL,
	[proid] int NULL DEFAULT 0,
	[proname] nvarchar(100) NULL,
	[probatchnumber] nvarchar(100) NULL,
	[prospec] nvarchar(100) NULL,
	[prounit] nvarchar(100) NULL,
	[procount] int NULL DEFAULT 0,
	[proprice] decimal(18,2) NULL DEFAULT 0,
	[btinfo] nvarchar(max) NULL,
	[addtime] datetime NULL,
	[btstate] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_BankAccount] (
	[BC_Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BC_Name] nvarchar(100) NULL,
	[BC_Bankac] nvarchar(100) NULL,
	[BC_Account] nvarchar(100) NULL,
	[BC_Number] nvarchar(100) NULL,
	[BC_Diagram] nvarchar(255) NULL,
	[BC_Icon] nvarchar(255) NULL,
	[BC_Putout] int NULL DEFAULT 0,
	[BC_PutoutID] int NULL DEFAULT 0,
	[BC_PutoutTypeID] int NULL DEFAULT 0,
	[BC_OrderNum] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Cart] (
	[UniqueID] int NULL DEFAULT 0,
	[ProductId] nvarchar(100) NULL,
	[CategoryId] nvarchar(100) NULL,
	[MarkerPrice] decimal(18,2) NULL DEFAULT 0,
	[Price] decimal(18,2) NULL DEFAULT 0,
	[IsShoppingCart] int NULL DEFAULT 0,
	[Quantity] int NULL DEFAULT 0,
	[ProductName] nvarchar(100) NULL,
	[ProductIntegral] decimal(18,2) NULL DEFAULT 0,
	[ProductImage] nvarchar(255) NULL
)
GO

CREATE TABLE [PelneLor_Class] (
	[Class_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Class_Name] varchar(50) NULL,
	[Channel_ID] int NULL DEFAULT 0,
	[Class_Depth] int NULL DEFAULT 0,
	[Class_Path] nvarchar(255) NULL,
	[Class_Order] int NULL DEFAULT 0,
	[Parent_ID] int NULL DEFAULT 0,
	[Class_Des] varchar(1000) NULL
)
GO

CREATE TABLE [PelneLor_Comment] (
	[Cmt_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Cmt_Type] int NULL DEFAULT 0,
	[Cmt_UserName] nvarchar(50) NULL,
	[Cmt_IsRegUser] int NULL DEFAULT 0,
	[Cmt_Email] nvarchar(50) NULL,
	[Cmt_ContentUserQQ] nvarchar(20) NULL,
	[Cmt_ContentUserMSN] nvarchar(50) NULL,
	[Cmt_Score] int NULL DEFAULT 0,
	[Cmt_Content] nvarchar(3000) NULL,
	[Cmt_Tag] nvarchar(3000) NULL,
	[Cmt_ContentList] text NULL,
	[Cmt_CommentedID] int NULL DEFAULT 0,
	[Cmt_AuditingState] int NULL DEFAULT 0,
	[Cmt_IP] nvarchar(20) NULL,
	[Cmt_Title] nvarchar(1000) NULL,
	[Cmt_Response] int NULL DEFAULT 0,
	[Cmt_Revert] nvarchar(3000) NULL,
	[Cmt_RevertName] nvarchar(50) NULL,
	[Cmt_RevertTime] datetime NULL,
	[Cmt_StandNum] int NULL DEFAULT 0,
	[Cmt_OpposeNum] int NULL DEFAULT 0,
	[Cmt_flower] int NULL DEFAULT 0,
	[Cmt_egg] int NULL DEFAULT 0,
	[Cmt_ContentTime] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_CommentBook] (
	[CF_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CF_ProClassList] nvarchar(max) NULL,
	[CF_Type] int NULL DEFAULT 0,
	[CF_Name] nvarchar(100) NULL,
	[CF_Text] nvarchar(max) NULL,
	[CF_Value] nvarchar(max) NULL,
	[CF_Required] int NULL DEFAULT 0,
	[CF_Order] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_CompanyMember] (
	[UID] int NOT NULL PRIMARY KEY,
	[ComName] nvarchar(100) NULL,
	[CharterPic] nvarchar(255) NULL,
	[ComType] int NULL DEFAULT 0,
	[AdmissionNumber] nvarchar(100) NULL,
	[CorporationPic] nvarchar(255) NULL,
	[CertificateOrgan] nvarchar(100) NULL,
	[IDCard] nvarchar(100) NULL,
	[TaxNo] nvarchar(100) NULL,
	[ComAddress] nvarchar(255) NULL,
	[ComPost] nvarchar(100) NULL,
	[ComPrincipal] nvarchar(100) NULL,
	[ComTel] nvarchar(100) NULL,
	[ComFax] nvarchar(100) NULL,
	[ComEmail] nvarchar(100) NULL,
	[ComWebsite] nvarchar(100) NULL,
	[ComIntegral] int NULL DEFAULT 0,
	[MoneyBalance] decimal(18,2) NULL DEFAULT 0,
	[ConsumeMoney] decimal(18,2) NULL DEFAULT 0,
	[Province] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_Consignment] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderID] nvarchar(100) NULL,
	[UserName] nvarchar(100) NULL,
	[ConsignmentDate] datetime NULL,
	[ExpressCompany] nvarchar(100) NULL,
	[ExpressOddNumbers] nvarchar(100) NULL,
	[ConsignmentPeople] nvarchar(100) NULL,
	[Remark] nvarchar(max) NULL,
	[BosomNote] nvarchar(max) NULL,
	[InformMode] nvarchar(100) NULL,
	[NoteDate] datetime NULL,
	[NoteName] nvarchar(100) NULL,
	[Received] int NULL DEFAULT 0,
	[ConsignmentType] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_CustomerPz] (
	[CP_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CP_Email] int NULL DEFAULT 0,
	[CP_Jzzc] nvarchar(100) NULL,
	[CP_Zcbt] nvarchar(100) NULL,
	[CP_Hdyz] int NULL DEFAULT 0,
	[CP_Hdyzwtone] nvarchar(100) NULL,
	[CP_Hdyzwttwo] nvarchar(100) NULL,
	[CP_Glyrz] int NULL DEFAULT 0,
	[CP_Yjyz] int NULL DEFAULT 0,
	[CP_Fsyzyjlr] nvarchar(100) NULL,
	[CP_Zchssz] nvarchar(100) NULL,
	[CP_Zcsjf] nvarchar(100) NULL,
	[CP_Zhmmfs] int NULL DEFAULT 0,
	[CP_Dljf] decimal(18,2) NULL DEFAULT 0,
	[CP_Wthdone] nvarchar(100) NULL,
	[CP_Wthdtwo] nvarchar(100) NULL,
	[CP_Zczsdj] int NULL DEFAULT 0,
	[CP_Zcdjsl] int NULL DEFAULT 0,
	[CP_Zsqsj] datetime NULL,
	[CP_Zsjsj] datetime NULL,
	[CP_Hyduyz] int NULL DEFAULT 0,
	[CP_Hyddl] int NULL DEFAULT 0,
	[CP_Jzdjrh] nvarchar(100) NULL,
	[CP_Jzyxqbl] nvarchar(100) NULL,
	[CP_Jfdjbl] nvarchar(100) NULL,
	[CP_Jfyxqbl] nvarchar(100) NULL,
	[CP_Djmc] nvarchar(100) NULL,
	[CP_Djdw] nvarchar(100) NULL,
	[CP_Zckx] nvarchar(100) NULL,
	[CP_ByID] int NULL DEFAULT 0,
	[CP_Kqzc] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Deliver] (
	[D_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[D_Name] nvarchar(50) NULL,
	[D_InceptPrice] float NULL DEFAULT 0,
	[D_InceptWeight] float NULL DEFAULT 0,
	[D_ArrivePay] int NULL DEFAULT 0,
	[D_Description] nvarchar(1000) NULL,
	[D_AddPriceLadder] float NULL DEFAULT 0,
	[D_AddWeightLadder] float NULL DEFAULT 0,
	[D_BoundPrice] nvarchar(1000) NULL,
	[D_IsSpecial] int NULL DEFAULT 0,
	[D_IsUsed] int NULL DEFAULT 0,
	[PutoutID] int NULL DEFAULT 0,
	[PutoutTyID] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_DiagramEstablish] (
	[DS_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DS_Width] nvarchar(100) NULL,
	[DS_Height] nvarchar(100) NULL,
	[DS_Type] nvarchar(100) NULL,
	[DS_PictureDocument] nvarchar(255) NULL,
	[DS_Transparent] nvarchar(100) NULL,
	[DS_Writing] nvarchar(100) NULL,
	[DS_Position] nvarchar(100) NULL,
	[DS_CharDeaphaneity] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Express] (
	[EX_Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EX_Name] varchar(20) NULL,
	[EX_FullName] varchar(50) NULL,
	[EX_Address] varchar(200) NULL,
	[EX_Phone] varchar(15) NULL,
	[EX_Person] varchar(20) NULL,
	[EX_NumStr] varchar(200) NULL
)
GO

CREATE TABLE [PelneLor_Favorite] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CollectionType] int NULL DEFAULT 0,
	[CollectionID] int NULL DEFAULT 0,
	[CollectionName] nvarchar(100) NULL,
	[CollectionUserID] int NULL DEFAULT 0,
	[CollectionDate] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_Friend] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserName] nvarchar(100) NULL,
	[FriendName] nvarchar(100) NULL,
	[AddTime] datetime NULL,
	[GrouuID] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Garrenix] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Ts_name] nvarchar(100) NULL,
	[Ts_Flid] nvarchar(100) NULL,
	[Ts_id] int NULL DEFAULT 0,
	[Ts_Lineup] int NULL DEFAULT 0,
	[Ts_Describe] nvarchar(max) NULL
)
GO

CREATE TABLE [PelneLor_GarrenixEstablish] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Member] nvarchar(100) NULL,
	[GarrenixID] int NULL DEFAULT 0,
	[Datetime] datetime NULL,
	[Garrenixname] nvarchar(100) NULL,
	[Garrenixnamegj] nvarchar(100) NULL,
	[Province] nvarchar(100) NULL,
	[City] nvarchar(100) NULL,
	[Opengrade] nvarchar(100) NULL,
	[Joinaway] nvarchar(100) NULL,
	[Picture] nvarchar(255) NULL,
	[Briefintroduction] nvarchar(max) NULL,
	[Area] nvarchar(100) NULL,
	[Announce] nvarchar(max) NULL,
	[Number] int NULL DEFAULT 0,
	[sticksnumber] int NULL DEFAULT 0,
	[Recommend] int NULL DEFAULT 0,
	[Merchandise] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_GarrenixHy] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GarrenixID] int NULL DEFAULT 0,
	[Member] nvarchar(100) NULL,
	[Datetime1] datetime NULL,
	[Pass] nvarchar(100) NULL,
	[Legalpower] int NULL DEFAULT 0,
	[hairnumber] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_GarrenixRelease] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Member] nvarchar(100) NULL,
	[GarrenixID] int NULL DEFAULT 0,
	[Headline] nvarchar(100) NULL,
	[Contents] nvarchar(max) NULL,
	[Picture] nvarchar(255) NULL,
	[Sctime] datetime NULL,
	[Number] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_GroupBuy1] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MemID] int NULL DEFAULT 0,
	[MemName] varchar(50) NULL,
	[ProID] int NULL DEFAULT 0,
	[ProName] varchar(50) NULL,
	[AimNum] int NULL DEFAULT 0,
	[BailScalar] float NULL DEFAULT 0,
	[Area] varchar(50) NULL,
	[TitleStr] varchar(100) NULL,
	[DescribeStr] varchar(500) NULL,
	[ContentStr] text NULL,
	[PicUrl] varchar(50) NULL,
	[StateStr] tinyint NULL DEFAULT 0,
	[CreateTime] datetime NULL,
	[CreateIP] varchar(50) NULL,
	[ActivityTime1] datetime NULL,
	[ActivityTime2] datetime NULL,
	[ActivityQq] varchar(100) NULL,
	[ActiviPers] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_HailFellowGroup] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MemberId] int NULL DEFAULT 0,
	[GroupName] nvarchar(100) NULL,
	[CreateDate] datetime NULL,
	[State] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_HailHellowLink] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SiteName] nvarchar(100) NULL,
	[SiteUrl] nvarchar(255) NULL,
	[SiteLogo] nvarchar(255) NULL,
	[SiteLevel] int NULL DEFAULT 0,
	[SiteContent] nvarchar(max) NULL,
	[SiteLinkType] int NULL DEFAULT 0,
	[SiteState] int NULL DEFAULT 0,
	[SiteOnClick] int NULL DEFAULT 0,
	[Update] datetime NULL,
	[PutoutID] int NULL DEFAULT 0,
	[PutoutTyID] int NULL DEFAULT 0,
	[Aread] nvarchar(100) NULL,
	[CreateDate] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_Health] (
	[hid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AddTime] datetime NULL DEFAULT getdate(),
	[hTitle] nvarchar(50) NULL,
	[hContent] nvarchar(4000) NULL,
	[hQ] nvarchar(400) NULL,
	[hA] nvarchar(400) NULL,
	[hConclusion] nvarchar(4000) NULL
)
GO

CREATE TABLE [PelneLor_Integral] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserID] int NULL DEFAULT 0,
	[IntegralClass] int NULL DEFAULT 0,
	[Number] nvarchar(100) NULL,
	[Integral] decimal(18,2) NULL DEFAULT 0,
	[GainDate] datetime NULL,
	[NoteName] nvarchar(100) NULL,
	[Remark] nvarchar(max) NULL,
	[IntegralStatus] int NULL DEFAULT 0,
	[NoteDate] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_IntePurchase] (
	[Pur_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Pro_ID] nvarchar(50) NULL,
	[Pur_ActStartTime] datetime NULL,
	[Pur_ActEndTime] datetime NULL,
	[Pur_Deposit] decimal(18,2) NULL DEFAULT 0,
	[Pur_Count] int NULL DEFAULT 0,
	[Pur_ladderCount] nvarchar(max) NULL,
	[Pur_ladderPrice] nvarchar(max) NULL,
	[Pur_ActDescription] nvarchar(max) NULL,
	[Pur_LargessIntegral] decimal(18,2) NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_InvoiceItem] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderID] nvarchar(100) NULL,
	[UserName] nvarchar(100) NULL,
	[InvoiceDate] datetime NULL,
	[InvoiceContent] nvarchar(max) NULL,
	[InvoiceMoney] decimal(18,2) NULL DEFAULT 0,
	[InvoiceName] nvarchar(100) NULL,
	[InvoiceType] nvarchar(100) NULL,
	[InvoiceNumber] nvarchar(100) NULL,
	[InvoiceRise] nvarchar(100) NULL,
	[BosomNote] nvarchar(max) NULL,
	[InformMode] nvarchar(100) NULL,
	[NoteDate] datetime NULL,
	[NoteName] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_InvoiceManage] (
	[IM_Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IM_Tax] nvarchar(100) NULL,
	[IM_Type] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_IPReg] (
	[IPR_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Pur_ID] int NULL DEFAULT 0,
	[IPR_UserName] nvarchar(20) NULL,
	[IPR_Mobile] nvarchar(13) NULL,
	[IPR_Phone] nvarchar(50) NULL,
	[IPR_IsCashDeposit] int NULL DEFAULT 0,
	[IPR_IsRegUser] int NULL DEFAULT 0,
	[IPR_FailProcess] int NULL DEFAULT 0,
	[IPR_Content] nvarchar(3000) NULL,
	[Pro_ID] int NULL DEFAULT 0,
	[IPR_Time] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_LeaveWord] (
	[LW_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LW_Type] int NULL DEFAULT 0,
	[LW_UserName] nvarchar(100) NULL,
	[LW_Telephone] nvarchar(100) NULL,
	[LW_QQ] nvarchar(100) NULL,
	[LW_MSN] nvarchar(100) NULL,
	[LW_Email] nvarchar(100) NULL,
	[LW_Title] nvarchar(100) NULL,
	[LW_IP] nvarchar(100) NULL,
	[LW_IsRegUser] int NULL DEFAULT 0,
	[LW_Content] nvarchar(max) NULL,
	[LW_StoreID] int NULL DEFAULT 0,
	[LW_IsRead] int NULL DEFAULT 0,
	[LW_RevertContent] nvarchar(max) NULL,
	[LW_IsRevert] int NULL DEFAULT 0,
	[LW_RevertTime] datetime NULL,
	[LW_IsAuditing] int NULL DEFAULT 0,
	[LW_Time] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_LineItem] (
	[OrderId] nvarchar(100) NULL,
	[ProductID] int NULL DEFAULT 0,
	[ProductName] nvarchar(100) NULL,
	[UnitPrice] decimal(18,2) NULL DEFAULT 0,
	[MarketPrice] decimal(18,2) NULL DEFAULT 0,
	[Quantity] int NULL DEFAULT 0,
	[ProIntegral] decimal(18,2) NULL DEFAULT 0,
	[NeedIntegral] decimal(18,2) NULL DEFAULT 0,
	[NeedDummyMoney] decimal(18,2) NULL DEFAULT 0,
	[ShopPrice] decimal(18,2) NULL DEFAULT 0,
	[UserId] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Linkman] (
	[cConnectId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[uUserID] int NULL DEFAULT 0,
	[cConnectName] varchar(200) NULL,
	[cUserName] varchar(100) NULL,
	[cMobile] varchar(30) NULL,
	[state] varchar(200) NULL,
	[city] varchar(200) NULL,
	[county] varchar(200) NULL,
	[addr] varchar(1000) NULL,
	[zip] varchar(10) NULL,
	[cConnectPhone] varchar(50) NULL,
	[cConnectFax] varchar(50) NULL,
	[cEmail] varchar(500) NULL
)
GO

CREATE TABLE [PelneLor_LoginLog] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserName] nvarchar(100) NULL,
	[Password] nvarchar(100) NULL,
	[LoginIP] nvarchar(100) NULL,
	[HostComputerName] nvarchar(100) NULL,
	[OperateNote] nvarchar(max) NULL,
	[LoginInTime] datetime NULL DEFAULT getdate(),
	[LoginOutTime] datetime NULL
)
GO

CREATE TABLE [PelneLor_MailEstablish] (
	[MS_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Ms_ServerSmtp] nvarchar(100) NULL,
	[Ms_Port] nvarchar(100) NULL,
	[Ms_Email] nvarchar(100) NULL,
	[Ms_Pwd] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_Manage] (
	[NM_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[NM_MemberID] int NULL DEFAULT 0,
	[NM_Consignee] nvarchar(100) NULL,
	[NM_Text] nvarchar(max) NULL,
	[NM_Addresser] nvarchar(255) NULL,
	[NM_SendoutTime] datetime NULL,
	[NM_Appearance] int NULL DEFAULT 0,
	[NM_Read] int NULL DEFAULT 0,
	[NM_Headline] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_MemberInfo] (
	[UID] int NOT NULL PRIMARY KEY,
	[uGroupId] int NULL DEFAULT 0,
	[uPrivacySettings] int NULL DEFAULT 0,
	[uPhotoAddr] nvarchar(255) NULL,
	[uPhotoH] int NULL DEFAULT 0,
	[uPhotoW] int NULL DEFAULT 0,
	[uIdiograph] nvarchar(max) NULL,
	[cTrueName] nvarchar(100) NULL,
	[cPrefixal] nvarchar(100) NULL,
	[cAddrInfo] nvarchar(max) NULL,
	[cOfficePhone] nvarchar(100) NULL,
	[cHomePhone] nvarchar(100) NULL,
	[cMobilePhone] nvarchar(100) NULL,
	[cFaxNumber] nvarchar(100) NULL,
	[cPHSNumber] nvarchar(100) NULL,
	[cPersonIndex] nvarchar(100) NULL,
	[cQQNumber] nvarchar(100) NULL,
	[cMSNNumber] nvarchar(100) NULL,
	[cICQNumber] nvarchar(100) NULL,
	[cUCNumber] nvarchar(100) NULL,
	[pBirthday] datetime NULL,
	[pPapersType] nvarchar(100) NULL,
	[pAH] nvarchar(100) NULL,
	[pNation] nvarchar(100) NULL,
	[pSex] int NULL DEFAULT 0,
	[pMarriage] int NULL DEFAULT 0,
	[pEB] nvarchar(100) NULL,
	[pNos] nvarchar(100) NULL,
	[pLaH] nvarchar(100) NULL,
	[pCaH] nvarchar(100) NULL,
	[pEaL] nvarchar(100) NULL,
	[pPaH] nvarchar(100) NULL,
	[pAaH] nvarchar(100) NULL,
	[pMonthlyIncome] nvarchar(100) NULL,
	[pFamilyInfo] nvarchar(max) NULL,
	[dIncName] nvarchar(100) NULL,
	[dDepartment] nvarchar(100) NULL,
	[dPosition] nvarchar(100) NULL,
	[dOperation] nvarchar(100) NULL,
	[dIncAddr] nvarchar(255) NULL,
	[fSurplusCapital] decimal(18,2) NULL DEFAULT 0,
	[fUsableStamps] decimal(18,2) NULL DEFAULT 0,
	[fIntegral] int NULL DEFAULT 0,
	[fCostFund] decimal(18,2) NULL DEFAULT 0,
	[fCostStamps] decimal(18,2) NULL DEFAULT 0,
	[fCostIntegral] int NULL DEFAULT 0,
	[fLastSignTime] datetime NULL,
	[fLastSignIP] nvarchar(100) NULL,
	[fRegisterTime] datetime NULL DEFAULT getdate(),
	[fSignInTimes] int NULL DEFAULT 0,
	[fMemberState] int NULL DEFAULT 0,
	[fNote] nvarchar(max) NULL,
	[fDelNoteScalar] int NULL DEFAULT 0,
	[fLeaveDays] int NULL DEFAULT 0,
	[pPapersNumber] nvarchar(100) NULL,
	[post] nvarchar(100) NULL,
	[Province] nvarchar(100) NULL,
	[City] nvarchar(100) NULL,
	[Borough] nvarchar(100) NULL,
	[PeriodOfValidity] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_MemberRank] (
	[Rank_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Rank_name] varchar(50) NULL,
	[Rank_LogoPic] nvarchar(255) NULL,
	[Rank_Discount] decimal(18,2) NULL DEFAULT 0,
	[Rank_MinScore] decimal(18,2) NULL DEFAULT 0,
	[Rank_MaxScore] decimal(18,2) NULL DEFAULT 0,
	[Rank_Priority] int NULL DEFAULT 0,
	[Rank_IsSpecial] int NULL DEFAULT 0,
	[Rank_IsShowPrice] int NULL DEFAULT 0,
	[Rank_Article] int NULL DEFAULT 0,
	[Rank_Product] int NULL DEFAULT 0,
	[Rank_ArticleAuditing] int NULL DEFAULT 0,
	[Rank_ProductAuditing] int NULL DEFAULT 0,
	[Rank_MaxMoney] decimal(18,2) NULL DEFAULT 0,
	[Rank_UpgradeMoney] decimal(18,2) NULL DEFAULT 0,
	[Rank_WhetherUpgrade] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_OrderCard] (
	[OCW_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OCW_CardNumber] nvarchar(100) NULL,
	[OCW_Password] nvarchar(100) NULL,
	[OCW_Type] nvarchar(100) NULL,
	[OCW_FaceValue] decimal(18,2) NULL DEFAULT 0,
	[OCW_UpdateDate] datetime NULL,
	[OCW_Point] nvarchar(100) NULL,
	[OCW_ExpirationDate] datetime NULL,
	[OCW_BusinessAgent] nvarchar(100) NULL,
	[OCW_CreateDate] datetime NULL,
	[Pro_ID] int NULL DEFAULT 0,
	[OCW_Price] decimal(18,2) NULL DEFAULT 0,
	[OCW_WhetherSale] int NULL DEFAULT 0,
	[OCW_Unit] nvarchar(100) NULL,
	[OCW_WhetherRelease] int NULL DEFAULT 0,
	[OCW_Appearance] int NULL DEFAULT 0,
	[OCW_OCOrPro] int NULL DEFAULT 0,
	[OCW_UserName] nvarchar(100) NULL,
	[OCW_FullMoneyDate] datetime NULL
)
GO

CREATE TABLE [PelneLor_OrderInvoice] (
	[OrderId] nvarchar(100) NOT NULL PRIMARY KEY,
	[InvoiceType] int NULL DEFAULT 0,
	[InvoiceRise] nvarchar(100) NULL,
	[InvoicePerAndCom] int NULL DEFAULT 0,
	[CompanyName] nvarchar(100) NULL,
	[TaxpayerNumber] nvarchar(100) NULL,
	[RegionAddress] nvarchar(255) NULL,
	[RegionTel] nvarchar(100) NULL,
	[AccountBack] nvarchar(100) NULL,
	[BackNumber] nvarchar(100) NULL,
	[InvoiceContent] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_OrderLeave] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MemberID] int NULL DEFAULT 0,
	[OrderID] nvarchar(100) NULL,
	[Content] nvarchar(max) NULL,
	[CreateDate] datetime NULL,
	[State] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Orders] (
	[OrderId] nvarchar(100) NOT NULL PRIMARY KEY,
	[UserId] nvarchar(100) NULL,
	[ShopDate] datetime NULL,
	[OrderDate] datetime NULL,
	[ConsigneeRealName] nvarchar(100) NULL,
	[ConsigneeName] nvarchar(100) NULL,
	[ConsigneePhone] nvarchar(100) NULL,
	[ConsigneeProvince] nvarchar(100) NULL,
	[ConsigneeAddress] nvarchar(255) NULL,
	[ConsigneeZip] nvarchar(100) NULL,
	[ConsigneeTel] nvarchar(100) NULL,
	[ConsigneeFax] nvarchar(100) NULL,
	[ConsigneeEmail] nvarchar(100) NULL,
	[WhetherCouAndinte] nvarchar(100) NULL,
	[ParvalueAndInte] decimal(18,2) NULL DEFAULT 0,
	[Payment] nvarchar(100) NULL,
	[Courier] nvarchar(100) NULL,
	[TotalPrice] decimal(18,2) NULL DEFAULT 0,
	[FactPrice] decimal(18,2) NULL DEFAULT 0,
	[Invoice] int NULL DEFAULT 0,
	[Remark] nvarchar(max) NULL,
	[PaymentType] int NULL DEFAULT 0,
	[OrderStatus] int NULL DEFAULT 0,
	[OgisticsStatus] int NULL DEFAULT 0,
	[PaymentStatus] int NULL DEFAULT 0,
	[SaleUserID] int NULL DEFAULT 0,
	[SaleUserType] int NULL DEFAULT 0,
	[Carriage] decimal(18,2) NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_OrderStatus] (
	[OrderId] nvarchar(100) NULL,
	[Timestamp] datetime NULL,
	[Status] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_OrderTransfer] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderID] nvarchar(100) NULL,
	[UserName] nvarchar(100) NULL,
	[TransferName] nvarchar(100) NULL,
	[Poundage] decimal(18,2) NULL DEFAULT 0,
	[PoundagePaymentPerson] nvarchar(100) NULL,
	[Remark] nvarchar(max) NULL,
	[NoteDate] datetime NULL,
	[NoteName] nvarchar(100) NULL,
	[Update] datetime NULL
)
GO

CREATE TABLE [PelneLor_OutOfStock] (
	[OOS_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OOS_ClassAndName] nvarchar(3000) NULL,
	[OOS_AddIP] nvarchar(20) NULL,
	[OOS_Name] nvarchar(50) NULL,
	[OOS_IsRegUser] int NULL DEFAULT 0,
	[OOS_Telephone] nvarchar(20) NULL,
	[OOS_Mobile] nvarchar(50) NULL,
	[OOS_QQ] nvarchar(20) NULL,
	[OOS_Email] nvarchar(50) NULL,
	[OOS_MSN] nvarchar(50) NULL,
	[OOS_Content] text NULL,
	[OOS_IsDeal] int NULL DEFAULT 0,
	[OOS_DealTime] datetime NULL,
	[OOS_DealRemark] nvarchar(1000) NULL,
	[Pro_ID] int NULL DEFAULT 0,
	[OOS_Addtime] datetime NULL DEFAULT getdate(),
	[OOS_NeedNum] int NULL DEFAULT 0,
	[OOS_State] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_PaymentMoney] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderID] nvarchar(100) NULL,
	[UserName] nvarchar(100) NULL,
	[GatheringDate] datetime NULL,
	[GatheringMoney] decimal(18,2) NULL DEFAULT 0,
	[PresentTicket] decimal(18,2) NULL DEFAULT 0,
	[Remark] nvarchar(max) NULL,
	[NoteDate] datetime NULL,
	[NoteName] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_PayOnLine] (
	[Pol_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Pol_Name] nvarchar(100) NULL,
	[Pol_Interface] int NULL DEFAULT 0,
	[Pol_Account] nvarchar(100) NULL,
	[Pol_MiYao] nvarchar(100) NULL,
	[Pol_PrentID] nvarchar(100) NULL,
	[Pol_Email] nvarchar(100) NULL,
	[Pol_SustainMoney] nvarchar(100) NULL,
	[Pol_IsOpen] bit NULL DEFAULT 0,
	[Pol_Explain] nvarchar(max) NULL,
	[Pol_CorrelationWebUrl] nvarchar(255) NULL
)
GO

CREATE TABLE [PelneLor_PrepayMoney] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderID] nvarchar(100) NULL,
	[UserName] nvarchar(100) NULL,
	[PayoutMoney] decimal(18,2) NULL DEFAULT 0,
	[ReMark] nvarchar(max) NULL,
	[BosomNote] nvarchar(max) NULL,
	[NoteDate] datetime NULL,
	[NoteName] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_ProBrand] (
	[Brand_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Brand_CategoriesID] int NULL DEFAULT 0,
	[Brand_Name] nvarchar(100) NULL,
	[Brand_ProCategoriesID] nvarchar(100) NULL,
	[Brand_Attirbute] nvarchar(100) NULL,
	[Brand_Description] nvarchar(max) NULL,
	[Brand_WhetherCa] bit NULL DEFAULT 0,
	[Brand_Images] nvarchar(255) NULL,
	[Brand_px] int NULL DEFAULT 0,
	[Brand_tuijian] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_ProCategories] (
	[ProC_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProC_FatherID] int NULL DEFAULT 0,
	[ProC_Name] nvarchar(100) NULL,
	[ProC_ParentPath] nvarchar(255) NULL,
	[ProC_OrderID] int NULL DEFAULT 0,
	[ProC_Description] nvarchar(max) NULL,
	[ProC_tuijian] int NULL DEFAULT 0,
	[ProC_RootID] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Product] (
	[Pro_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProP_ID] nvarchar(100) NULL,
	[Pro_CID] nvarchar(100) NULL,
	[Pro_Name] nvarchar(100) NULL,
	[Pro_NO] nvarchar(100) NULL,
	[Pro_ShopPrice] decimal(18,2) NULL DEFAULT 0,
	[Pro_MarketPrice] decimal(18,2) NULL DEFAULT 0,
	[Pro_Weight] decimal(18,2) NULL DEFAULT 0,
	[ProU_ID] int NULL DEFAULT 0,
	[Pro_Stock] int NULL DEFAULT 0,
	[Pro_Alarm] int NULL DEFAULT 0,
	[Pro_Description] nvarchar(max) NULL,
	[Pro_Content] nvarchar(max) NULL,
	[Pro_Integral] decimal(18,2) NULL DEFAULT 0,
	[Pro_SmallImages] nvarchar(255) NULL,
	[Pro_PutoutID] int NULL DEFAULT 0,
	[Pro_PutoutTypeId] int NULL DEFAULT 0,
	[Pro_RatingDiscount] nvarchar(100) NULL,
	[Pro_IntegralPrice] decimal(18,2) NULL DEFAULT 0,
	[Pro_VirtualCurrencies] decimal(18,2) NULL DEFAULT 0,
	[Brand_ID] int NULL DEFAULT 0,
	[Pro_Area] nvarchar(100) NULL,
	[Pro_PValues] nvarchar(max) NULL,
	[Pro_MOdel] nvarchar(100) NULL,
	[Pro_KeyWord] nvarchar(100) NULL,
	[Pro_MetaKeywords] nvarchar(100) NULL,
	[Pro_MetaDescription] nvarchar(max) NULL,
	[Pro_MetaTitle] nvarchar(100) NULL,
	[Pro_WeightUnit] int NULL DEFAULT 0,
	[Pro_AuditCount] int NULL DEFAULT 0,
	[Pro_Audit] int NULL DEFAULT 0,
	[Pro_State] nvarchar(100) NULL,
	[Pro_Designation] nvarchar(100) NULL,
	[Pro_RelatingProID] nvarchar(max) NULL,
	[Pro_RelatingArtID] nvarchar(max) NULL,
	[Pro_CreateTime] datetime NULL,
	[Pro_onClicks] int NULL DEFAULT 0,
	[Pro_SaleNum] int NULL DEFAULT 0,
	[Pro_AutoUp] datetime NULL,
	[Pro_AutoDown] datetime NULL,
	[Pro_IsAuto] int NULL DEFAULT 0,
	[Pro_SaleType] int NULL DEFAULT 0,
	[Pro_MarkPic] nvarchar(255) NULL,
	[Pro_UpdateTime] datetime NULL,
	[Pro_IsAllowComment] int NULL DEFAULT 0,
	[Pro_CostPrice] decimal(18,2) NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Profiles] (
	[UniqueID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Username] nvarchar(100) NULL,
	[ApplicationName] nvarchar(100) NULL,
	[LastActivityDate] datetime NULL,
	[LastUpdatedDate] datetime NULL
)
GO

CREATE TABLE [PelneLor_ProGallery] (
	[ProG_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProG_Title] nvarchar(300) NULL,
	[Pro_ID] int NULL DEFAULT 0,
	[ProG_ImageAddress] nvarchar(1000) NULL,
	[ProG_Descriptoin] nvarchar(3000) NULL
)
GO

CREATE TABLE [PelneLor_ProGift] (
	[ProG_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProG_Name] nvarchar(100) NULL,
	[ProG_Images] nvarchar(255) NULL,
	[ProG_Price] decimal(18,2) NULL DEFAULT 0,
	[ProG_Ingegral] decimal(18,2) NULL DEFAULT 0,
	[ProG_Number] int NULL DEFAULT 0,
	[ProG_Descriptoin] nvarchar(max) NULL
)
GO

CREATE TABLE [PelneLor_ProposerList] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[gbID] int NULL DEFAULT 0,
	[propID] int NULL DEFAULT 0,
	[propName] varchar(50) NULL,
	[propBail] float NULL DEFAULT 0,
	[CreateTime] datetime NULL,
	[AirmNum] varchar(100) NULL,
	[State] tinyint NULL DEFAULT 0,
	[perNum] int NULL DEFAULT 0,
	[perSex] tinyint NULL DEFAULT 0,
	[perPhone] varchar(20) NULL,
	[perSay] varchar(500) NULL,
	[perContanct] varchar(100) NULL
)
GO

CREATE TABLE [PelneLor_ProProperty] (
	[ProP_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Pro_ID] nvarchar(100) NULL,
	[ProP_Filed] nvarchar(255) NULL,
	[ProP_Value] nvarchar(max) NULL,
	[ProP_Type] int NULL DEFAULT 0,
	[ProP_Term] int NULL DEFAULT 0,
	[ProP_Order] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_ProUnit] (
	[ProU_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProU_Name] nvarchar(100) NULL,
	[ProU_Order] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Provinces] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Fid] int NULL DEFAULT 0,
	[Province_city] nvarchar(100) NULL,
	[OrderID] int NULL DEFAULT 0,
	[Enprovince_city] nvarchar(100) NULL,
	[ParentPath] nvarchar(255) NULL,
	[Depth] int NULL DEFAULT 0,
	[Child] int NULL DEFAULT 0,
	[IsUse] int NULL DEFAULT 0,
	[AddDate] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_QueHuoShop] (
	[Qshop_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Qshop_Type] int NULL DEFAULT 0,
	[Qshop_Shopname] varchar(50) NULL,
	[Qshop_Username] varchar(50) NULL,
	[Qshop_Tel] varchar(50) NULL,
	[Qshop_Email] varchar(50) NULL,
	[Qshop_Beizu] ntext NULL,
	[Qshop_Tiem] datetime NULL,
	[Qshop_isShenHe] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_QuestionList] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[QuestionID] nvarchar(100) NULL,
	[QuestionContent] nvarchar(max) NULL,
	[QuestionType] int NULL DEFAULT 0,
	[QuestionDiscription] nvarchar(max) NULL,
	[Necessarily] int NULL DEFAULT 0,
	[Result] nvarchar(100) NULL,
	[InvestigateStateDate] datetime NULL,
	[InvestigateEndDate] datetime NULL,
	[QuestionArea] nvarchar(100) NULL,
	[QuestionVoteNum] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Questionnaire] (
	[QA_ID] nvarchar(100) NOT NULL PRIMARY KEY,
	[QA_Name] nvarchar(100) NULL,
	[QA_Describe] nvarchar(max) NULL,
	[QA_IPHand] int NULL DEFAULT 0,
	[QA_Vote] int NULL DEFAULT 0,
	[QA_Appearance] int NULL DEFAULT 0,
	[QA_Endtime] datetime NULL,
	[QA_Pwd] nvarchar(100) NULL,
	[QA_Way] int NULL DEFAULT 0,
	[QA_Rowform] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_QuestionnaireIp] (
	[QAIP_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[QA_ID] nvarchar(100) NULL,
	[QAIP_IPStart] nvarchar(100) NULL,
	[QAIP_IEnd] nvarchar(100) NULL,
	[QAIP_lx] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_Refundment] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderID] varchar(50) NULL,
	[UserName] varchar(20) NULL,
	[PaymentDate] datetime NULL,
	[Poundage] float NULL DEFAULT 0,
	[RefundmentMoney] float NULL DEFAULT 0,
	[RefundmentMode] char(10) NULL,
	[Remark] varchar(500) NULL,
	[InformMode] char(10) NULL,
	[NoteDate] datetime NULL,
	[NoteName] varchar(20) NULL
)
GO

CREATE TABLE [PelneLor_RemittanceInfo] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderID] nvarchar(100) NULL,
	[UserName] nvarchar(100) NULL,
	[RemittanceDate] datetime NULL,
	[RemittanceMoney] decimal(18,2) NULL DEFAULT 0,
	[RemintanceBank] int NULL DEFAULT 0,
	[PresentTicket] decimal(18,2) NULL DEFAULT 0,
	[Remark] nvarchar(max) NULL,
	[InformMode] nvarchar(100) NULL,
	[NoteDate] datetime NULL,
	[NoteName] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_Role] (
	[RoleID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RoleName] nvarchar(100) NULL,
	[Description] nvarchar(max) NULL
)
GO

CREATE TABLE [PelneLor_Roles_Permissions] (
	[RoleID] int NOT NULL,
	[OperateCode] int NOT NULL,
	PRIMARY KEY ([RoleID], [OperateCode])
)
GO

CREATE TABLE [PelneLor_SalesPromotion] (
	[SP_Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SP_Name] varchar(100) NULL,
	[SP_StartTime] datetime NULL,
	[SP_EndTime] datetime NULL,
	[SP_UserRank] varchar(100) NULL,
	[SP_ProList] varchar(max) NULL,
	[SP_MinConsume] float NULL DEFAULT 0,
	[SP_MaxConsume] float NULL DEFAULT 0,
	[SP_Fashion] int NULL DEFAULT 0,
	[SP_GifiList] varchar(max) NULL,
	[SP_Explain] varchar(max) NULL,
	[SP_M] float NULL DEFAULT 0,
	[SP_P] float NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Shop] (
	[SID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[State] int NULL DEFAULT 0,
	[AddTime] datetime NULL,
	[UID] int NULL DEFAULT 0,
	[ShopName] nvarchar(100) NULL,
	[ShopType] int NULL DEFAULT 0,
	[Categories] int NULL DEFAULT 0,
	[ShopRank] int NULL DEFAULT 0,
	[Affiche] nvarchar(max) NULL,
	[Discription] nvarchar(max) NULL,
	[StartDate] datetime NULL,
	[EndDate] datetime NULL,
	[ShopSign] nvarchar(255) NULL,
	[ShopStyle] int NULL DEFAULT 0,
	[TWODomainName] nvarchar(100) NULL,
	[AttestationPic] nvarchar(255) NULL,
	[AttestationState] int NULL DEFAULT 0,
	[PrestigeRank] int NULL DEFAULT 0,
	[VisitNo] int NULL DEFAULT 0,
	[Attribute] nvarchar(100) NULL,
	[UpDateTime] datetime NULL,
	[ShopState] int NULL DEFAULT 0,
	[ShopNum] nvarchar(100) NULL,
	[AreatID] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_ShopCategory] (
	[scID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[scName] nvarchar(100) NULL,
	[scPID] int NULL DEFAULT 0,
	[scPath] nvarchar(255) NULL,
	[scOrderBy] int NULL DEFAULT 0,
	[IsUse] int NULL DEFAULT 0,
	[AddDate] datetime NULL
)
GO

CREATE TABLE [PelneLor_ShopCss] (
	[SCID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SCState] int NULL DEFAULT 0,
	[TID] int NULL DEFAULT 0,
	[SCName] nvarchar(100) NULL,
	[SCPath] nvarchar(255) NULL,
	[SCContent] nvarchar(max) NULL,
	[SCPic] nvarchar(255) NULL
)
GO

CREATE TABLE [PelneLor_ShopTemplates] (
	[STID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TID] int NULL DEFAULT 0,
	[STName] nvarchar(100) NULL,
	[STContent] nvarchar(max) NULL,
	[STState] int NULL DEFAULT 0,
	[stPageID] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_ShopThemes] (
	[TID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TName] nvarchar(100) NULL,
	[TInfo] nvarchar(max) NULL,
	[TDec] nvarchar(100) NULL,
	[TState] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_ShopType] (
	[STID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[STName] nvarchar(100) NULL,
	[STPrice] decimal(18,2) NULL DEFAULT 0,
	[ExpendDays] int NULL DEFAULT 0,
	[ProCount] int NULL DEFAULT 0,
	[Content] nvarchar(max) NULL,
	[Attribute] nvarchar(100) NULL,
	[ShopSpace] int NULL DEFAULT 0,
	[Taxis] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_System] (
	[Sys_ID] int NOT NULL PRIMARY KEY,
	[Sys_WebName] nvarchar(100) NULL,
	[Sys_Url] nvarchar(255) NULL,
	[Sys_KeyWord] nvarchar(100) NULL,
	[Sys_Describe] nvarchar(max) NULL,
	[Sys_Records] nvarchar(100) NULL,
	[Sys_Email] nvarchar(100) NULL,
	[Sys_Address] nvarchar(255) NULL,
	[Sys_Telephone] nvarchar(100) NULL,
	[Sys_Fax] nvarchar(100) NULL,
	[Sys_Mobile] nvarchar(100) NULL,
	[Sys_MobileForSend] nvarchar(100) NULL,
	[Sys_Copy] nvarchar(100) NULL,
	[Sys_IsColse] int NULL DEFAULT 0,
	[Sys_ColseExplain] nvarchar(max) NULL,
	[Sys_IsBBSColse] int NULL DEFAULT 0,
	[Sys_BBSColseExplain] nvarchar(max) NULL,
	[Sys_IsAllowReg] int NULL DEFAULT 0,
	[Sys_DummyMoney] int NULL DEFAULT 0,
	[Sys_DummyMoneyNum] decimal(18,2) NULL DEFAULT 0,
	[Sys_DummyMoneyDateStart] datetime NULL,
	[Sys_DummyMoneyDateEnd] datetime NULL,
	[Sys_IsRegGiveIntegral] int NULL DEFAULT 0,
	[Sys_RegGiveIntegralNum] decimal(18,2) NULL DEFAULT 0,
	[Sys_SorceDateStart] datetime NULL,
	[Sys_SorceDateEnd] datetime NULL,
	[Sys_SiteMode] int NULL DEFAULT 0,
	[Sys_IsAllowWaterMark] int NULL DEFAULT 0,
	[Sys_WaterMarkPosition] int NULL DEFAULT 0,
	[Sys_IsAllowImageMark] int NULL DEFAULT 0,
	[Sys_ImageMarkPosition] int NULL DEFAULT 0,
	[Sys_ImageDiaphaneity] int NULL DEFAULT 0,
	[Sys_MarPriPropment] decimal(18,2) NULL DEFAULT 0,
	[Sys_ConSumeIntegralName] nvarchar(100) NULL,
	[Sys_ProductPrefix] nvarchar(100) NULL,
	[Sys_CommentProduct] int NULL DEFAULT 0,
	[Sys_OrderRemind] int NULL DEFAULT 0,
	[Sys_CacheDelay] int NULL DEFAULT 0,
	[Sys_StatCode] nvarchar(max) NULL,
	[Sys_IsAllowVisitorBuy] int NULL DEFAULT 0,
	[Sys_Ordered] int NULL DEFAULT 0,
	[Sys_Payed] int NULL DEFAULT 0,
	[Sys_Consignment] int NULL DEFAULT 0,
	[Sys_WaterMarkChatacter] nvarchar(100) NULL,
	[Sys_WhetherSendEmail] int NULL DEFAULT 0,
	[Sys_WhetherRegAuditing] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Tag] (
	[Tag_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tag_Content] nvarchar(50) NULL,
	[Pro_ID] int NULL DEFAULT 0,
	[Tag_UserName] nvarchar(50) NULL,
	[Tag_Time] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [PelneLor_Temporarily] (
	[UserID_tm] int NULL DEFAULT 0,
	[ProductID_tm] int NULL DEFAULT 0,
	[ProductName_tm] nvarchar(100) NULL,
	[ProductPrice_tm] decimal(18,2) NULL DEFAULT 0,
	[Itegral_tm] int NULL DEFAULT 0,
	[scalar_tm] int NULL DEFAULT 0,
	[inDate_tm] datetime NULL
)
GO

CREATE TABLE [PelneLor_TerraceManage] (
	[TM_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TM_Seller] nvarchar(100) NULL,
	[TM_key] nvarchar(100) NULL,
	[TM_Expenses] decimal(18,2) NULL DEFAULT 0,
	[TM_Sz] int NULL DEFAULT 0,
	[TM_name] nvarchar(100) NULL,
	[TM_Payment] int NULL DEFAULT 0,
	[TM_PutoutID] int NULL DEFAULT 0,
	[TM_PutoutTypeID] int NULL DEFAULT 0,
	[TM_paixu] int NULL DEFAULT 0,
	[TM_Account] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_UserCommon] (
	[UID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserName] varchar(50) NULL,
	[UserType] int NULL DEFAULT 0,
	[UCeateDate] datetime NULL,
	[UState] int NULL DEFAULT 0,
	[UEmail] nvarchar(100) NULL,
	[PassWord] nvarchar(100) NULL,
	[UQuestion] nvarchar(100) NULL,
	[USolution] nvarchar(100) NULL,
	[UUpdate] datetime NULL DEFAULT getdate(),
	[UIP] nvarchar(100) NULL
)
GO

CREATE TABLE [PelneLor_UserInAndExp] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserID] int NULL DEFAULT 0,
	[AdsumMoneyDate] datetime NULL,
	[AdsumMoney] decimal(18,2) NULL DEFAULT 0,
	[PresentTicket] decimal(18,2) NULL DEFAULT 0,
	[RemitJoinMode] int NULL DEFAULT 0,
	[RemitJoinBank] nvarchar(100) NULL,
	[Remark] nvarchar(max) NULL,
	[InformMode] nvarchar(100) NULL,
	[BosomNote] nvarchar(max) NULL,
	[NoteDate] datetime NULL,
	[NoteName] nvarchar(100) NULL,
	[incomeAndExpStatus] int NULL DEFAULT 0,
	[Status] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_UserInfoNote] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserID] int NULL DEFAULT 0,
	[TicketCount] decimal(18,2) NULL DEFAULT 0,
	[Causation] nvarchar(100) NULL,
	[BosomNote] nvarchar(max) NULL,
	[NoteDate] nvarchar(100) NULL,
	[NoteName] nvarchar(100) NULL,
	[NoteType] int NULL DEFAULT 0,
	[BuckleOrAdd] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_WebsiteInfo] (
	[WI_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WI_StoreId] int NULL DEFAULT 0,
	[WI_Gm] int NULL DEFAULT 0,
	[WI_Spyhlx] int NULL DEFAULT 0,
	[WI_Msslsz] decimal(18,2) NULL DEFAULT 0,
	[WI_Ddhqz] nvarchar(100) NULL,
	[WI_Dh] nvarchar(100) NULL,
	[WI_Dq] nvarchar(100) NULL,
	[WI_Yzbm] nvarchar(100) NULL,
	[WI_DJ] int NULL DEFAULT 0,
	[WI_Slxz] int NULL DEFAULT 0,
	[WI_Yh] int NULL DEFAULT 0,
	[WI_Yst] int NULL DEFAULT 0,
	[WI_Sy] int NULL DEFAULT 0,
	[WI_Tsysy] int NULL DEFAULT 0,
	[WI_Wz] nvarchar(100) NULL,
	[WI_GeldMode] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_WebsitePz] (
	[WP_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WP_Pt] nvarchar(100) NULL,
	[WP_Dh] nvarchar(100) NULL,
	[WP_Cz] nvarchar(100) NULL,
	[WP_Email] nvarchar(100) NULL,
	[WP_Wzdz] nvarchar(100) NULL,
	[WP_Logdz] nvarchar(100) NULL,
	[WP_WbanDZ] nvarchar(100) NULL,
	[WP_Bqxx] nvarchar(max) NULL,
	[WP_Mgjc] nvarchar(max) NULL,
	[WP_Nms] nvarchar(max) NULL,
	[WP_Ms] int NULL DEFAULT 0,
	[WP_Gb] int NULL DEFAULT 0,
	[WP_Gbms] nvarchar(max) NULL,
	[WP_Gblt] int NULL DEFAULT 0,
	[WP_Gbltms] nvarchar(max) NULL,
	[WP_GeneralID] int NULL DEFAULT 0,
	[WP_Mc] nvarchar(100) NULL,
	[WP_yongfuxieyi] nvarchar(max) NULL,
	[WhetherShop] int NULL DEFAULT 0,
	[WhetherSites] int NULL DEFAULT 0,
	[SiteHttp] nvarchar(255) NULL,
	[WP_LoginMode] int NULL DEFAULT 0
)
GO

CREATE TABLE [PelneLor_Wholesale] (
	[WS_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WS_ProID] int NULL DEFAULT 0,
	[WS_UserRank] varchar(100) NULL,
	[WS_IsUse] int NULL DEFAULT 0,
	[WS_RankPriceList] varchar(max) NULL
)
GO

CREATE TABLE [YX_ChannelTemplates] (
	[YX_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Content] nvarchar(max) NULL,
	[IsUse] int NULL DEFAULT 0,
	[type] int NULL DEFAULT 0,
	[ChannelID] int NULL DEFAULT 0
)
GO

CREATE TABLE [YX_CMS] (
	[YX_CMS_Name] nvarchar(100) NULL,
	[YX_CMS_Code] nvarchar(max) NULL,
	[YX_TemplateType] int NULL DEFAULT 0
)
GO

CREATE TABLE [YX_Css] (
	[Css_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Css_IsDefault] int NULL DEFAULT 0,
	[Css_TP] int NULL DEFAULT 0,
	[Css_Name] nvarchar(100) NULL,
	[Css_FileName] nvarchar(255) NULL
)
GO

CREATE TABLE [YX_CusLabelKind] (
	[CusLabelKind_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CusLabelKind_Name] nvarchar(100) NULL,
	[CusLabelKind_Date] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [YX_CusLabels] (
	[CusLabel_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CusLabel_Kind] int NULL DEFAULT 0,
	[CusLabel_Name] nvarchar(100) NULL,
	[CusLabel_Des] nvarchar(100) NULL,
	[CusLabel_Content] nvarchar(max) NULL,
	[CusLabel_Date] datetime NULL DEFAULT getdate(),
	[CusLabel_Colour] int NULL DEFAULT 0
)
GO

CREATE TABLE [YX_DynamicPage] (
	[DynamicPage_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DynamicPage_Name] varchar(50) NULL,
	[DynamicPage_Text] text NULL,
	[DynamicPage_Content] text NULL,
	[DynamicPage_Date] datetime NULL DEFAULT getdate()
)
GO

CREATE TABLE [YX_InforChannel] (
	[YX_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[YX_Name] nvarchar(100) NULL,
	[YX_DirName] nvarchar(255) NULL,
	[Type] int NULL DEFAULT 0,
	[Putout] int NULL DEFAULT 1,
	[IsUse] int NULL DEFAULT 1
)
GO

CREATE TABLE [YX_ModCms] (
	[YX_ModCMSName] nvarchar(100) NULL,
	[YX_ModCMSCode] nvarchar(max) NULL,
	[YX_TemplateType] int NULL DEFAULT 0
)
GO

CREATE TABLE [YX_Skin] (
	[YX_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[YX_Template_SelectedFlag] int NULL DEFAULT 0,
	[YX_Template_Dir] nvarchar(max) NULL
)
GO

CREATE TABLE [YX_TemplateProgramme] (
	[TP_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TP_IsDefault] int NULL DEFAULT 0,
	[TP_Name] varchar(50) NULL,
	[TP_Des] varchar(50) NULL
)
GO

CREATE TABLE [YX_Templates] (
	[Mo_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Mo_Name] varchar(50) NULL,
	[Mo_Tp] int NULL DEFAULT 0,
	[Mo_Channel] int NULL DEFAULT 0,
	[Mo_Type] int NULL DEFAULT 0,
	[Mo_Content] text NULL,
	[Mo_IsDefault] int NULL DEFAULT 0
)
GO

CREATE TABLE [shortcutNav] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[navName] nvarchar(100) NULL,
	[navUrl] nvarchar(255) NULL,
	[parid] int NULL DEFAULT 0,
	[depth] smallint NULL DEFAULT 0,
	[isSelect] smallint NULL DEFAULT 0,
	[navPath] nvarchar(255) NULL,
	[describe] nvarchar(max) NULL
)
GO

CREATE TABLE [Velvilix_Article] (
	[articleID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[title] varchar(100) NULL,
	[classID] int NULL DEFAULT 0,
	[stateNow] smallint NULL DEFAULT 0,
	[updateTime] datetime NULL,
	[channelID] int NULL DEFAULT 0,
	[PicPath] varchar(100) NULL,
	[AreaStr] varchar(100) NULL,
	[subTitle] varchar(100) NULL,
	[author] varchar(50) NULL,
	[copyFrom] varchar(50) NULL,
	[linkUrl] varchar(100) NULL,
	[inputer] varchar(50) NULL,
	[editor] varchar(50) NULL,
	[keyWord] varchar(200) NULL,
	[hits] int NULL DEFAULT 0,
	[articleInstr] ntext NULL,
	[createTime] datetime NULL,
	[onTop] bit NULL DEFAULT 0,
	[elite] bit NULL DEFAULT 0,
	[content] ntext NULL,
	[isPic] bit NULL DEFAULT 0,
	[isPageType] bit NULL DEFAULT 0,
	[maxCharPerPage] int NULL DEFAULT 0
)
GO

CREATE TABLE [Velvilix_channel] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[channelName] varchar(50) NULL,
	[channelShortNam] varchar(30) NULL,
	[channelType] int NULL DEFAULT 0,
	[isOpen] bit NULL DEFAULT 0,
	[channelNote] text NULL,
	[channelDir] varchar(30) NULL,
	[channelDefTemp] varchar(100) NULL,
	[channelLstTemp] varchar(100) NULL,
	[channelCntTemp] varchar(100) NULL,
	[linkurl] varchar(80) NULL
)
GO

CREATE TABLE [velvilix_Templates] (
	[Mo_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Mo_StyleName] nvarchar(100) NULL
)
GO
