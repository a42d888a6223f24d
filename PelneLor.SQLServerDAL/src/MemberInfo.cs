/*
 * Reads and writes member records in the PelneLor_MemberInfo table on SQL Server, often joined to
 * PelneLor_UserCommon on UID to add account fields such as user name and type. Each write builds
 * SQL text and pairs it with parameters from a builder method: ValueParas supplies a whole row for
 * inserting and full updates, while UpdateTicket, Updateje, Updaterq and Updatehyz supply UID plus
 * one column for the single-column updates. The delete and most updates end with the
 * UpdateWhereSequel suffix, so every parameter set used with it must carry @UID. Column names
 * passed in by callers go through BracketName before they enter the SQL text. Reads return
 * DataTables, or Model.MemberInfo lists built row by row by LoadListFromDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 会员信息
    /// </summary>
    [Serializable]
    public class MemberInfo : DbBase, IMemberInfo
    {
        #region -- Public属性构造方法
        /// <summary>
        /// Backing text for SelectSequel; string.Empty marks it as not yet built, and the getter
        /// fills it in on first read.
        /// </summary>
        private string selectSequel = string.Empty;
        /// <summary>
        /// Backing text for SelectSequelhy, filled in lazily in the same way, with string.Empty as
        /// the not-built marker.
        /// </summary>
        private string selectSequelhy = string.Empty;
        #endregion

        #region -- 新增会员
        /// <summary>
        /// 新增会员
        /// </summary>
        /// <returns></returns>
        public int Create(PelneLor.Model.MemberInfo mi)
        {
            // The column list and the VALUES list below must stay in the same order. Every @name
            // used here must exist in the array returned by ValueParas.
            string strSql = "Insert into [PelneLor_MemberInfo] ( ";
            strSql += "[UID],[uGroupId],[uPrivacySettings],[uPhotoAddr],[uPhotoH],[uPhotoW],[uIdiograph],[cTrueName],[cPrefixal],[cAddrInfo],[cOfficePhone],[cHomePhone],[cMobilePhone],[cFaxNumber],[cPHSNumber],[cPersonIndex],[cQQNumber],[cMSNNumber],[cICQNumber],[cUCNumber],[pBirthday],[pPapersType],[pAH],[pNation],[pSex],[pMarriage],[pEB],[pNos],[pLaH],[pCaH],[pEaL],[pPaH],[pAaH],[pMonthlyIncome],[pFamilyInfo],[dIncName],[dDepartment],[dPosition],[dOperation],[dIncAddr],[fSurplusCapital],[fUsableStamps],[fIntegral],[fCostFund],[fCostStamps],[fCostIntegral],[fLastSignTime],[fLastSignIP],[fRegisterTime],[fSignInTimes],[fMemberState],[fNote],[fDelNoteScalar],[fLeaveDays],[pPapersNumber],[post],[Province],[City],[Borough])";
            strSql += " Values (";
            // The trailing SELECT returns SCOPE_IDENTITY(), which is NULL when the insert
            // generated no identity value in this scope.
            strSql += "@UID,@uGroupId,@uPrivacySettings,@uPhotoAddr,@uPhotoH,@uPhotoW,@uIdiograph,@cTrueName,@cPrefixal,@cAddrInfo,@cOfficePhone,@cHomePhone,@cMobilePhone,@cFaxNumber,@cPHSNumber,@cPersonIndex,@cQQNumber,@cMSNNumber,@cICQNumber,@cUCNumber,@pBirthday,@pPapersType,@pAH,@pNation,@pSex,@pMarriage,@pEB,@pNos,@pLaH,@pCaH,@pEaL,@pPaH,@pAaH,@pMonthlyIncome,@pFamilyInfo,@dIncName,@dDepartment,@dPosition,@dOperation,@dIncAddr,@fSurplusCapital,@fUsableStamps,@fIntegral,@fCostFund,@fCostStamps,@fCostIntegral,@fLastSignTime,@fLastSignIP,@fRegisterTime,@fSignInTimes,@fMemberState,@fNote,@fDelNoteScalar,@fLeaveDays,@pPapersNumber,@post,@Province,@City,@Borough) Select scope_IDENTITY()";
           // ValueParas also returns @PeriodOfValidity, which this statement does not use.
           SqlParameter[] param = (SqlParameter[])ValueParas(mi);
            // The method returns 1 only when the scalar comes back as DBNull, and 0 when an
            // identity value came back.
            if (SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, param).Equals(System.DBNull.Value)) return 1;
            return 0;
        }
        /// <summary>
        /// Inserts a row that holds only the given UID. Every other column gets whatever the table
        /// supplies. The scalar result is discarded, so the caller gets no feedback.
        /// </summary>
        public void Create(string ID)
        {
            string strSql = "Insert into [PelneLor_MemberInfo] ( ";
            strSql += "[UID])";
            strSql += " Values (";
            strSql += "@UID) Select scope_IDENTITY()";
            SqlParameter[] param ={ 
										  new SqlParameter("@UID",ID)
                                     };
            SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, param);
        }
        #endregion

        #region 更新余额
        /// <summary>
        /// Adds money to the stored balance inside one UPDATE, so the new value is computed from
        /// the current row value. A negative amount lowers the balance. Returns the number of rows
        /// changed, which is 0 when no member has that UID.
        /// </summary>
        public int addUserMoney(int UID, decimal money)
        {
            // Both values are formatted into the SQL text instead of being passed as parameters.
            // For example, money 12.5 and UID 7 give "...fSurplusCapital+12.5 where UID=7".
            string sqlStr = string.Format("Update PelneLor_MemberInfo set fSurplusCapital=fSurplusCapital+{0} where UID={1}", money, UID);
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlStr);
        }
        #endregion

        #region -- 删除会员
        /// <summary>
        /// 删除会员
        /// </summary>
        /// <param name="id">会员id</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // The statement ends in " Where [UID] = @UID", so the single parameter below must be
            // named @UID.
            string sqlStr = string.Empty;
            sqlStr = "Delete From [PelneLor_MemberInfo] " + UpdateWhereSequel;
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@UID", id) };
            parms[0].DbType = DbType.Int32;
            // Returns the number of deleted rows: 0 when no member has that id, and 1 when one
            // matching row exists.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlStr, parms);
        }
        #endregion

        #region -- 全新建立修改方式
        /// <summary>
        /// 修改会员
        /// </summary>
        /// <param name="mi">类属性</param>
        /// <returns></returns>
        public int Amend(PelneLor.Model.MemberInfo mi)//修改方式
        {
            // Rewrites every member column except UID from the model, including PeriodOfValidity,
            // which the insert does not write. A caller that changes one field must pass a fully
            // loaded model. Empty strings and null values in the model are stored as NULL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_MemberInfo set ");
            strSql.Append("uGroupId=@uGroupId,");
            strSql.Append("uPrivacySettings=@uPrivacySettings,");
            strSql.Append("uPhotoAddr=@uPhotoAddr,");
            strSql.Append("uPhotoH=@uPhotoH,");
            strSql.Append("uPhotoW=@uPhotoW,");
            strSql.Append("uIdiograph=@uIdiograph,");
            strSql.Append("cTrueName=@cTrueName,");
            strSql.Append("cPrefixal=@cPrefixal,");
            strSql.Append("cAddrInfo=@cAddrInfo,");
            strSql.Append("cOfficePhone=@cOfficePhone,");
            strSql.Append("cHomePhone=@cHomePhone,");
            strSql.Append("cMobilePhone=@cMobilePhone,");
            strSql.Append("cFaxNumber=@cFaxNumber,");
            strSql.Append("cPHSNumber=@cPHSNumber,");
            strSql.Append("cPersonIndex=@cPersonIndex,");
            strSql.Append("cQQNumber=@cQQNumber,");
            strSql.Append("cMSNNumber=@cMSNNumber,");
            strSql.Append("cICQNumber=@cICQNumber,");
            strSql.Append("cUCNumber=@cUCNumber,");
            strSql.Append("pBirthday=@pBirthday,");
            strSql.Append("pPapersType=@pPapersType,");
            strSql.Append("pPapersNumber=@pPapersNumber,");
            strSql.Append("pAH=@pAH,");
            strSql.Append("pNation=@pNation,");
            strSql.Append("pSex=@pSex,");
            strSql.Append("pMarriage=@pMarriage,");
            strSql.Append("pEB=@pEB,");
            strSql.Append("pNos=@pNos,");
            strSql.Append("pLaH=@pLaH,");
            strSql.Append("pCaH=@pCaH,");
            strSql.Append("pEaL=@pEaL,");
            strSql.Append("pPaH=@pPaH,");
            strSql.Append("pAaH=@pAaH,");
            strSql.Append("pMonthlyIncome=@pMonthlyIncome,");
            strSql.Append("pFamilyInfo=@pFamilyInfo,");
            strSql.Append("dIncName=@dIncName,");
            strSql.Append("dDepartment=@dDepartment,");
            strSql.Append("dPosition=@dPosition,");
            strSql.Append("dOperation=@dOperation,");
            strSql.Append("dIncAddr=@dIncAddr,");
            strSql.Append("fSurplusCapital=@fSurplusCapital,");
            strSql.Append("fUsableStamps=@fUsableStamps,");
            strSql.Append("fIntegral=@fIntegral,");
            strSql.Append("fCostFund=@fCostFund,");
            strSql.Append("fCostStamps=@fCostStamps,");
            strSql.Append("fCostIntegral=@fCostIntegral,");
            strSql.Append("fLastSignTime=@fLastSignTime,");
            strSql.Append("fLastSignIP=@fLastSignIP,");
            strSql.Append("fRegisterTime=@fRegisterTime,");
            strSql.Append("fSignInTimes=@fSignInTimes,");
            strSql.Append("fMemberState=@fMemberState,");
            strSql.Append("fNote=@fNote,");
            strSql.Append("fDelNoteScalar=@fDelNoteScalar,");
            strSql.Append("fLeaveDays=@fLeaveDays,");
            strSql.Append("post=@post,");
            strSql.Append("Province=@Province,");
            strSql.Append("City=@City,");
            strSql.Append("Borough=@Borough,");
            // This is the last assignment and has no trailing comma, because UpdateWhereSequel is
            // appended right after it.
            strSql.Append("PeriodOfValidity=@PeriodOfValidity");


            // The @UID value in the WHERE clause comes from element 0 of ValueParas, which is
            // DBNull when mi.Uid has no value, so no row matches in that case.
            strSql.Append(UpdateWhereSequel);
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), (SqlParameter[])ValueParas(mi));
        }
        /// <summary>
        /// 冻结积分
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public int Amenddj(PelneLor.Model.MemberInfo mi)//修改方式
        {
            // Writes only fUsableStamps for the member given by mi.Uid. UpdateTicket supplies @UID
            // and @fUsableStamps, and a null amount is stored as NULL.
            string strSql = "Update [PelneLor_MemberInfo] set ";
            strSql += "[fUsableStamps] = @fUsableStamps";

            strSql += UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])UpdateTicket(mi));
        }
        public int Amendje(PelneLor.Model.MemberInfo mi)//修改方式
        {
            // Writes only fSurplusCapital, with parameters from Updateje. Unlike addUserMoney, the
            // model's value replaces the stored balance instead of being added to it.
            string strSql = "Update [PelneLor_MemberInfo] set ";
            strSql += "[fSurplusCapital] = @fSurplusCapital";

            strSql += UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])Updateje(mi));
        }
        public int Amendrq(PelneLor.Model.MemberInfo mi)//修改方式
        {
            // Writes only fLeaveDays, with parameters from Updaterq.
            string strSql = "Update [PelneLor_MemberInfo] set ";
            strSql += "[fLeaveDays] = @fLeaveDays";

            strSql += UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])Updaterq(mi));
        }
        public int Amendhyz(PelneLor.Model.MemberInfo mi)//修改方式
        {
            // Writes only uGroupId, with parameters from Updatehyz.
            string strSql = "Update [PelneLor_MemberInfo] set ";
            strSql += "[uGroupId] = @uGroupId";

            strSql += UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])Updatehyz(mi));
        }
        #endregion

        #region -- 修改单列
        /// <summary>
        /// 修改单列
        /// </summary>
        /// <param name="id">会员id</param>
        /// <param name="columnName">修改的列名</param>
        /// <param name="value">修改的值</param>
        /// <returns></returns>
        public int Amend(int id, string columnName, object value)
        {
            // Sets one caller-named column for one member. The name is wrapped by BracketName, and
            // the value travels as @Value.
            string strSql = "Update [PelneLor_MemberInfo] set ";
            // Example: columnName "fNote" produces "Update [PelneLor_MemberInfo] set [fNote]
            // =@Value Where [UID] = @UID".
            strSql = strSql + BracketName(columnName) + " =@Value";
            strSql += UpdateWhereSequel;
            // Parameters are matched by name, so their order in this array does not matter. The id
            // is an int here, while the two-column overload passes UID as a string.
            SqlParameter[] parameters = { new SqlParameter("@Value",value),new SqlParameter("@UID",id) };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, parameters);
        }
        #endregion

        #region 修改两个列
        /// <summary>
        /// 修改两个列
        /// </summary>
        /// <param name="UID">会员id</param>
        /// <param name="columnName">修改的列名</param>
        /// <param name="value">修改的值</param>
        /// <param name="columnName1">修改的第二个列名</param>
        /// <param name="value1">修改的第二个值</param>
        /// <returns></returns>
        public int Amend(string UID, string columnName, object value, string columnName1, object value1)
        {
            // Sets two caller-named columns in one statement, so both change together or neither
            // does.
            string strSql = "Update [PelneLor_MemberInfo] set ";
            strSql = strSql + BracketName(columnName) + " =@Value, " + BracketName(columnName1) + " =@Value1";
            // Writes its own WHERE clause instead of using UpdateWhereSequel, but matches on the
            // same UID column.
            strSql += " where UID=@UID";
            SqlParameter[] parameters = { new SqlParameter("@Value", value), new SqlParameter("@Value1", value1), new SqlParameter("@UID", UID) };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, parameters);
        }
        #endregion

        #region -- 特殊
        /// <summary>
        /// 根据会员昵称判断是否存在
        /// </summary>
        /// <param name="userName">会员昵称</param>
        /// <returns></returns>
        public bool userExist(string userName)//用户名判断是否存在
        {
            // Calls the generic PelneLor_getDataByWhere procedure, which takes the column list,
            // table name, condition and order as text.
            SqlParameter[] parameters ={
					new SqlParameter("@num",SqlDbType.Int),
					new SqlParameter("@columnList",SqlDbType.VarChar,2000),
					new SqlParameter("@tableName",SqlDbType.VarChar,200),
					new SqlParameter("@where",SqlDbType.VarChar,1000),
					new SqlParameter("@order",SqlDbType.VarChar,500) };
            parameters[0].Value = 0;
            parameters[1].Value = "UID";
            parameters[2].Value = "PelneLor_UserCommon";
            // The condition is passed to the stored procedure as text, so quotes in the name are
            // doubled to keep it one literal. For example, O'Neil becomes UserName='O''Neil'. A
            // null name is searched as an empty name.
            parameters[3].Value = "UserName='" + (userName ?? string.Empty).Replace("'", "''") + "'";
            parameters[4].Value = "UID";
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getDataByWhere", parameters);
            // Reads the first result set of the procedure and reports true when at least one row
            // matched the name.
            return ds.Tables[0].Rows.Count > 0;
        }

        #endregion

        #region GetListByPage
        /// <summary>
        /// Returns one page of members joined with their common account rows, newest UID first.
        /// RecordCount and PageCount are filled in by DbHelper.ExecutePage.
        /// </summary>
        public DataTable GetAll(string UID, string MemberTypeId, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The constant column "1 PersistStatus" is added to every row of the result.
            string fields = "C.[UID],C.[UserType],C.[UserName],C.[UCeateDate],C.[UState],M.[uGroupId],M.[uPrivacySettings],M.[uPhotoAddr],M.[uPhotoH],M.[uPhotoW],M.[uIdiograph],M.[cTrueName],M.[cPrefixal],M.[cAddrInfo],M.[cOfficePhone],M.[cHomePhone],M.[cMobilePhone],M.[cFaxNumber],M.[cPHSNumber],M.[cPersonIndex],M.[cQQNumber],M.[cMSNNumber],M.[cICQNumber],M.[cUCNumber],M.[pBirthday],M.[pPapersType],M.[pAH],M.[pNation],M.[pSex],M.[pMarriage],M.[pEB],M.[pNos],M.[pLaH],M.[pCaH],M.[pEaL],M.[pPaH],M.[pAaH],M.[pMonthlyIncome],M.[pFamilyInfo],M.[dIncName],M.[dDepartment],M.[dPosition],M.[dOperation],M.[dIncAddr],M.[fSurplusCapital],M.[fUsableStamps],M.[fIntegral],M.[fCostFund],M.[fCostStamps],M.[fCostIntegral],M.[fLastSignTime],M.[fLastSignIP],M.[fRegisterTime],M.[fSignInTimes],M.[fMemberState],M.[fNote],M.[fDelNoteScalar],M.[fLeaveDays],M.[pPapersNumber],M.[post],M.[Province],M.[City],M.[Borough],M.[PeriodOfValidity], 1 PersistStatus";
            string wheres = "";
            // A null filter adds no condition. Quotes are doubled because the value is placed
            // inside the SQL text; for example, type 2 gives " and C.UserType='2'".
            if (MemberTypeId != null) { wheres = " and C.UserType='" + MemberTypeId.Replace("'", "''") + "'"; }
            // This assigns rather than appends, so when both UID and MemberTypeId are given, only
            // the UID condition remains.
            if (UID != null) { wheres = " and C.[UID]='" + UID.Replace("'", "''") + "'"; }
            // The tables argument also carries the join condition and the filters, because it is
            // the only place in the paging call where a WHERE clause fits.
            string tables = "PelneLor_UserCommon C,PelneLor_MemberInfo M " + " where C.[UID]= M.[UID] " + wheres + " ";
            string keyField = "C.UID";
            string orderName = "order by C.UID Desc";
            return DbHelper.ExecutePage(
                fields, tables, keyField, orderName, PageIndex, PageSize, out RecordCount, out PageCount, null);
        }  
        #endregion

        #region GetId根据流水号（需要关联YXShop_UserCommon表）
        /// <summary>
        /// Returns the joined member and account row for one UID, including UEmail. The table is
        /// empty when no member matches.
        /// </summary>
        public DataTable GetId(string UID)
        {
            string strSql = "Select C.[UID],C.[UserType],C.[UserName],C.[UEmail],C.[UCeateDate],C.[UState],M.[uGroupId],M.[uPrivacySettings],M.[uPhotoAddr],M.[uPhotoH],M.[uPhotoW],M.[uIdiograph],M.[cTrueName],M.[cPrefixal],M.[cAddrInfo],M.[cOfficePhone],M.[cHomePhone],M.[cMobilePhone],M.[cFaxNumber],M.[cPHSNumber],M.[cPersonIndex],M.[cQQNumber],M.[cMSNNumber],M.[cICQNumber],M.[cUCNumber],M.[pBirthday],M.[pPapersType],M.[pAH],M.[pNation],M.[pSex],M.[pMarriage],M.[pEB],M.[pNos],M.[pLaH],M.[pCaH],M.[pEaL],M.[pPaH],M.[pAaH],M.[pMonthlyIncome],M.[pFamilyInfo],M.[dIncName],M.[dDepartment],M.[dPosition],M.[dOperation],M.[dIncAddr],M.[fSurplusCapital],M.[fUsableStamps],M.[fIntegral],M.[fCostFund],M.[fCostStamps],M.[fCostIntegral],M.[fLastSignTime],M.[fLastSignIP],M.[fRegisterTime],M.[fSignInTimes],M.[fMemberState],M.[fNote],M.[fDelNoteScalar],M.[fLeaveDays],M.[pPapersNumber],M.[post],M.[Province],M.[City],M.[Borough],M.[PeriodOfValidity], 1 PersistStatus from PelneLor_UserCommon C,PelneLor_MemberInfo M  where C.[UID]= M.[UID] and C.[UID]=@UID";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@UID", UID) };
            DataTable dt = DbHelper.ExecuteTable(Configuration.ConnectionString, CommandType.Text, strSql, parms);
            return dt;
        }
        #endregion

        #region GetAll
        /// <summary>
        /// Returns only account rows from PelneLor_UserCommon with UState=1 and UserType=0. No
        /// member columns are included.
        /// </summary>
        public DataTable GetAll()
        {
            string strSql = "Select * from PelneLor_UserCommon where UState=1 and UserType=0";
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql).Tables[0];
            return dt;
        }
        #endregion

        #region -- 根据单列取得列表
        /// <summary>
        /// 根据单列取得列表
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public List<PelneLor.Model.MemberInfo> GetListByColumn(string columnName, object value)
        {
            // The column name is bracketed and the value is sent as a parameter. Every matching
            // row is turned into a model object.
            string strSql = "Select *, 1 PersistStatus  From [PelneLor_MemberInfo]  Where " + BracketName(columnName) + " =@Value ";
            SqlParameter[] param ={ new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, param).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        } 
        #endregion

        #region 根据双列取得结果
        /// <summary>
        /// Both column names must resolve within the joined SelectSequel query. Where both tables
        /// have a column of that name, it should be given in C. or M. form; for example,
        /// "M.uGroupId" becomes "[M.uGroupId]".
        /// </summary>
        public DataTable GetListByColumns(string columnName, object value, string columnName1, object value1)
        {
            // A fresh instance is used to read the default SelectSequel text, which ends with a
            // comma join. That is why the WHERE clause here begins with the join condition
            // C.[UID]= M.[UID].
            string strSql = new MemberInfo().SelectSequel + " Where  C.[UID]= M.[UID] and " + BracketName(columnName) + " =@Value and " + BracketName(columnName1) + " =@Value1";
            SqlParameter[] param ={ new SqlParameter("@Value", value), new SqlParameter("@Value1", value1) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, param).Tables[0];
            return dt;
        }
        #endregion

        #region -- 根据条件取得列表
        /// <summary>
        /// 根据条件取得列表
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">值</param>
        /// <param name="columnName1">搜索的列名</param>
        /// <param name="searchKey">关键字</param>
        /// <returns></returns>
        public DataTable GetListByColumn(string columnName, object value, string columnName1, string searchKey)
        {
            // Always filters columnName by equality. A LIKE filter on columnName1 is added only
            // when searchKey is not the empty string.
            string strSql = new MemberInfo().SelectSequel + " Where  C.[UID]= M.[UID] ";
            StringBuilder Sql = new StringBuilder();
            Sql.Append(" AND " + BracketName(columnName) + " =@Value");
            if (searchKey != "")
            {
                Sql.Append(" AND " + BracketName(columnName1) + " LIKE @SearchKey");
            }
            if (Sql.Length > 2)
            {
                strSql += Sql.ToString();
            }
            // The key is wrapped in % on both sides, so it matches anywhere in the text; for
            // example, "li" matches "Alice".
            SqlParameter[] param ={ new SqlParameter("@Value", value), new SqlParameter("@SearchKey", "%" + searchKey + "%") };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, param).Tables[0];
            return dt;
        }
        #endregion

        #region -- 加载数据对象列表
        /// <summary>
        /// 加载数据对象列表
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected List<PelneLor.Model.MemberInfo> LoadListFromDataTable(DataView dv)
        {
            // Walks the view in its own order, so any sort or filter set on the DataView is kept.
            // An empty view gives an empty list.
            List<PelneLor.Model.MemberInfo> List = new List<PelneLor.Model.MemberInfo>();
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                // Each row is turned into a model through the Model.MemberInfo(DataRow)
                // constructor, so the row must contain the columns that constructor reads.
                List.Add(new PelneLor.Model.MemberInfo(dv[i].Row));
            }
            return List;
        } 
        #endregion

        #region -- 会员ID
        /// <summary>
        /// 根据会员姓名取会员ID
        /// </summary>
        /// <param name="userName">会员姓名</param>
        /// <returns></returns>
        public int getUserIDByName(string userName)
        {
            int ret = 0;
            string sql = "select [uUserID] from PelneLor_MemberInfo where [uUserName]=@uUserName";
            // A null name is sent as an empty string.
            SqlParameter[] param ={ new SqlParameter("@uUserName", userName ?? string.Empty) };
            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, param);
            if (obj != null)
            {
                ret = Convert.ToInt32(obj);
            }
            return ret;
        } 
        #endregion

        #region -- 快速搜索
        /// <summary>
        /// 快速搜索
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="searchKey">关键字</param>
        /// <returns></returns>
        public List<PelneLor.Model.MemberInfo> QuickSearch(string columnName, string searchKey)
        {
            // The results are ordered by OrderId, highest first, and each row is loaded into a
            // model through LoadListFromDataTable.
            string strSql = "Select [uGroupId],[uUserName],[uUserPwd],[uQuestion],[uAnswer],[uEMail],[uPrivacySettings],[uPhotoAddr],[uPhotoH],[uPhotoW],[uIdiograph],[cTrueName],[cPrefixal],[cAddrInfo],[cOfficePhone],[cHomePhone],[cMobilePhone],[cFaxNumber],[cPHSNumber],[cPersonIndex],[cQQNumber],[cMSNNumber],[cICQNumber],[cUCNumber],[pBirthday],[pPapersType],[pAH],[pNation],[pSex],[pMarriage],[pEB],[pNos],[pLaH],[pCaH],[pEaL],[pPaH],[pAaH],[pMonthlyIncome],[pFamilyInfo],[dIncName],[dDepartment],[dPosition],[dOperation],[dIncAddr],[fSurplusCapital],[fUsableStamps],[fIntegral],[fCostFund],[fCostStamps],[fCostIntegral],[fLastSignTime],[fLastSignIP],[fRegisterTime],[fSignInTimes],[fMemberState],[fNote],[fDelNoteScalar],[fLeaveDays],[pPapersNumber],[post],[Province],[City],[Borough], 1 PersistStatus  From [PelneLor_MemberInfo] where  Upper(" + BracketName(columnName) + ") like @SearchKey  order by OrderId desc";
            SqlParameter[] param ={ 
                                  new SqlParameter("@searchKey", "%" + searchKey.ToUpper().Trim() + "%") };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, param).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion
      
        #region -- 非Public属性等
        /// <summary>
        /// Returns the shared SELECT list with its comma join of PelneLor_UserCommon C and
        /// PelneLor_MemberInfo M. Callers must append a WHERE clause that contains the join
        /// condition. Setting it to string.Empty brings back the default text on the next read.
        /// </summary>
        protected string SelectSequel
        {
            set { selectSequel = value; }
            get { if (selectSequel == string.Empty) selectSequel = "Select C.[UID],C.[UserType],C.[UserName],C.[UEmail],C.[UCeateDate],C.[UState],M.[uGroupId],M.[uPrivacySettings],M.[uPhotoAddr],M.[uPhotoH],M.[uPhotoW],M.[uIdiograph],M.[cTrueName],M.[cPrefixal],M.[cAddrInfo],M.[cOfficePhone],M.[cHomePhone],M.[cMobilePhone],M.[cFaxNumber],M.[cPHSNumber],M.[cPersonIndex],M.[cQQNumber],M.[cMSNNumber],M.[cICQNumber],M.[cUCNumber],M.[pBirthday],M.[pPapersType],M.[pAH],M.[pNation],M.[pSex],M.[pMarriage],M.[pEB],M.[pNos],M.[pLaH],M.[pCaH],M.[pEaL],M.[pPaH],M.[pAaH],M.[pMonthlyIncome],M.[pFamilyInfo],M.[dIncName],M.[dDepartment],M.[dPosition],M.[dOperation],M.[dIncAddr],M.[fSurplusCapital],M.[fUsableStamps],M.[fIntegral],M.[fCostFund],M.[fCostStamps],M.[fCostIntegral],M.[fLastSignTime],M.[fLastSignIP],M.[fRegisterTime],M.[fSignInTimes],M.[fMemberState],M.[fNote],M.[fDelNoteScalar],M.[fLeaveDays],M.[pPapersNumber],M.[post],M.[Province],M.[City],M.[Borough],M.[PeriodOfValidity], 1 PersistStatus  From PelneLor_UserCommon C,PelneLor_MemberInfo M"; return selectSequel; }
        }
        /// <summary>
        /// Returns the friend rows left-joined to the member rows whose uUserName equals
        /// FriendName, selecting the member columns. A friend without a matching member gives a row
        /// of NULLs.
        /// </summary>
        protected string SelectSequelhy
        {
            set { selectSequelhy = value; }
            get { if (selectSequelhy == string.Empty) selectSequelhy = "SELECT b.* FROM dbo.PelneLor_Friend a LEFT OUTER JOIN dbo.PelneLor_MemberInfo b ON a.FriendName = b.uUserName "; return selectSequelhy; }
        }

        /// <summary>
        /// 修改的Sql语法
        /// </summary>
        /// <returns></returns>
        protected string UpdateWhereSequel
        {
            get
            {
                // The leading space lets this be appended straight after a SET list. Every
                // parameter array used with it must include @UID.
                return " Where [UID] = @UID";
            }
        }

        /// <summary>
        /// 以方括号包裹列名
        /// </summary>
        private static string BracketName(string name)
        {
            // Doubling any "]" keeps the name inside one bracketed identifier; for example, "a]b"
            // becomes "[a]]b]". A null name becomes "[]".
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
        #endregion

        #region 参数
        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public IDbDataParameter[] ValueParas(PelneLor.Model.MemberInfo mi)
        {
            // Positions matter: the DbType assignments below go by index, so element i here must
            // line up with param[i]. A new parameter should be added at the end with its DbType
            // assigned to the next index.
            SqlParameter[] param ={
					 new SqlParameter("@UID",mi.Uid.HasValue?(object)mi.Uid:System.DBNull.Value),
					 new SqlParameter("@uGroupId",mi.uGroupId==null?System.DBNull.Value:(object)mi.uGroupId),
					 new SqlParameter("@uPrivacySettings",mi.uPrivacySettings==null?System.DBNull.Value:(object)mi.uPrivacySettings),
					 new SqlParameter("@uPhotoAddr",mi.uPhotoAddr==string.Empty?System.DBNull.Value:(object)mi.uPhotoAddr),
					 new SqlParameter("@uPhotoH",mi.uPhotoH==null?System.DBNull.Value:(object)mi.uPhotoH),
					 new SqlParameter("@uPhotoW",mi.uPhotoW==null?System.DBNull.Value:(object)mi.uPhotoW),
					 new SqlParameter("@uIdiograph",mi.uIdiograph==string.Empty?System.DBNull.Value:(object)mi.uIdiograph),
					 new SqlParameter("@cTrueName",mi.cTrueName==string.Empty?System.DBNull.Value:(object)mi.cTrueName),
					 new SqlParameter("@cPrefixal",mi.cPrefixal==string.Empty?System.DBNull.Value:(object)mi.cPrefixal),
					 new SqlParameter("@cAddrInfo",mi.cAddrInfo==string.Empty?System.DBNull.Value:(object)mi.cAddrInfo),
					 new SqlParameter("@cOfficePhone",mi.cOfficePhone==string.Empty?System.DBNull.Value:(object)mi.cOfficePhone),
					 new SqlParameter("@cHomePhone",mi.cHomePhone==string.Empty?System.DBNull.Value:(object)mi.cHomePhone),
					 new SqlParameter("@cMobilePhone",mi.cMobilePhone==string.Empty?System.DBNull.Value:(object)mi.cMobilePhone),
					 new SqlParameter("@cFaxNumber",mi.cFaxNumber==string.Empty?System.DBNull.Value:(object)mi.cFaxNumber),
					 new SqlParameter("@cPHSNumber",mi.cPHSNumber==string.Empty?System.DBNull.Value:(object)mi.cPHSNumber),
					 new SqlParameter("@cPersonIndex",mi.cPersonIndex==string.Empty?System.DBNull.Value:(object)mi.cPersonIndex),
					 new SqlParameter("@cQQNumber",mi.cQQNumber==string.Empty?System.DBNull.Value:(object)mi.cQQNumber),
					 new SqlParameter("@cMSNNumber",mi.cMSNNumber==string.Empty?System.DBNull.Value:(object)mi.cMSNNumber),
					 new SqlParameter("@cICQNumber",mi.cICQNumber==string.Empty?System.DBNull.Value:(object)mi.cICQNumber),
					 new SqlParameter("@cUCNumber",mi.cUCNumber==string.Empty?System.DBNull.Value:(object)mi.cUCNumber),
					 new SqlParameter("@pBirthday",mi.pBirthday.HasValue && mi.pBirthday.Value != DateTime.MinValue ? (object)mi.pBirthday.GetValueOrDefault():System.DBNull.Value),
					 new SqlParameter("@pPapersType",mi.pPapersType==string.Empty?System.DBNull.Value:(object)mi.pPapersType),
					 new SqlParameter("@pAH",mi.pAH==string.Empty?System.DBNull.Value:(object)mi.pAH),
					 new SqlParameter("@pNation",mi.pNation==string.Empty?System.DBNull.Value:(object)mi.pNation),
					 new SqlParameter("@pSex",mi.pSex==null?System.DBNull.Value:(object)mi.pSex),
					 new SqlParameter("@pMarriage",mi.pMarriage==null?System.DBNull.Value:(object)mi.pMarriage),
					 new SqlParameter("@pEB",mi.pEB==string.Empty?System.DBNull.Value:(object)mi.pEB),
					 new SqlParameter("@pNos",mi.pNos==string.Empty?System.DBNull.Value:(object)mi.pNos),
					 new SqlParameter("@pLaH",mi.pLaH==string.Empty?System.DBNull.Value:(object)mi.pLaH),
					 new SqlParameter("@pCaH",mi.pCaH==string.Empty?System.DBNull.Value:(object)mi.pCaH),
					 new SqlParameter("@pEaL",mi.pEaL==string.Empty?System.DBNull.Value:(object)mi.pEaL),
					 new SqlParameter("@pPaH",mi.pPaH==string.Empty?System.DBNull.Value:(object)mi.pPaH),
					 new SqlParameter("@pAaH",mi.pAaH==string.Empty?System.DBNull.Value:(object)mi.pAaH),
					 new SqlParameter("@pMonthlyIncome",mi.pMonthlyIncome==string.Empty?System.DBNull.Value:(object)mi.pMonthlyIncome),
					 new SqlParameter("@pFamilyInfo",mi.pFamilyInfo==string.Empty?System.DBNull.Value:(object)mi.pFamilyInfo),
					 new SqlParameter("@dIncName",mi.dIncName==string.Empty?System.DBNull.Value:(object)mi.dIncName),
					 new SqlParameter("@dDepartment",mi.dDepartment==string.Empty?System.DBNull.Value:(object)mi.dDepartment),
					 new SqlParameter("@dPosition",mi.dPosition==string.Empty?System.DBNull.Value:(object)mi.dPosition),
					 new SqlParameter("@dOperation",mi.dOperation==string.Empty?System.DBNull.Value:(object)mi.dOperation),
					 new SqlParameter("@dIncAddr",mi.dIncAddr==string.Empty?System.DBNull.Value:(object)mi.dIncAddr),
					 new SqlParameter("@fSurplusCapital",mi.fSurplusCapital==null?System.DBNull.Value:(object)mi.fSurplusCapital),
					 new SqlParameter("@fUsableStamps",mi.fUsableStamps==null?System.DBNull.Value:(object)mi.fUsableStamps),
					 new SqlParameter("@fIntegral",mi.fIntegral==null?System.DBNull.Value:(object)mi.fIntegral),
					 new SqlParameter("@fCostFund",mi.fCostFund==null?System.DBNull.Value:(object)mi.fCostFund),
					 new SqlParameter("@fCostStamps",mi.fCostStamps==null?System.DBNull.Value:(object)mi.fCostStamps),
					 new SqlParameter("@fCostIntegral",mi.fCostIntegral==null?System.DBNull.Value:(object)mi.fCostIntegral),
					 new SqlParameter("@fLastSignTime",mi.fLastSignTime==null?System.DBNull.Value:(object)mi.fLastSignTime),
					 new SqlParameter("@fLastSignIP",mi.fLastSignIP==string.Empty?System.DBNull.Value:(object)mi.fLastSignIP),
					 new SqlParameter("@fRegisterTime",mi.fRegisterTime==null?System.DBNull.Value:(object)mi.fRegisterTime), 
					 new SqlParameter("@fSignInTimes",mi.fSignInTimes==null?System.DBNull.Value:(object)mi.fSignInTimes),
					 new SqlParameter("@fMemberState",mi.fMemberState==null?System.DBNull.Value:(object)mi.fMemberState),
					 new SqlParameter("@fNote",mi.fNote==string.Empty?System.DBNull.Value:(object)mi.fNote),
					 new SqlParameter("@fDelNoteScalar",mi.fDelNoteScalar==null?System.DBNull.Value:(object)mi.fDelNoteScalar),
					 new SqlParameter("@fLeaveDays",mi.fLeaveDays==null?System.DBNull.Value:(object)mi.fLeaveDays),
					 new SqlParameter("@pPapersNumber",mi.pPapersNumber==string.Empty?System.DBNull.Value:(object)mi.pPapersNumber),
					 new SqlParameter("@post",mi.post==string.Empty?System.DBNull.Value:(object)mi.post),
					 new SqlParameter("@Province",mi.Province==string.Empty?System.DBNull.Value:(object)mi.Province),
					 new SqlParameter("@City",mi.City==string.Empty?System.DBNull.Value:(object)mi.City),
					 new SqlParameter("@Borough",mi.Borough==string.Empty?System.DBNull.Value:(object)mi.Borough),
					 new SqlParameter("@PeriodOfValidity",mi.PeriodOfValidity==null?System.DBNull.Value:(object)mi.PeriodOfValidity)
					 };

            // The 60 assignments cover indexes 0 through 59, from @UID to @PeriodOfValidity, and
            // fix the SQL type no matter what object each value holds.
            param[0].DbType = DbType.Int32;
            param[1].DbType = DbType.Int32;
            param[2].DbType = DbType.Int32;
            param[3].DbType = DbType.String;
            param[4].DbType = DbType.Int32;
            param[5].DbType = DbType.Int32;
            param[6].DbType = DbType.String;
            param[7].DbType = DbType.String;
            param[8].DbType = DbType.String;
            param[9].DbType = DbType.String;
            param[10].DbType = DbType.String;
            param[11].DbType = DbType.String;
            param[12].DbType = DbType.String;
            param[13].DbType = DbType.String;
            param[14].DbType = DbType.String;
            param[15].DbType = DbType.String;
            param[16].DbType = DbType.String;
            param[17].DbType = DbType.String;
            param[18].DbType = DbType.String;
            param[19].DbType = DbType.String;
            param[20].DbType = DbType.DateTime;
            param[21].DbType = DbType.String;
            param[22].DbType = DbType.String;
            param[23].DbType = DbType.String;
            param[24].DbType = DbType.Int32;
            param[25].DbType = DbType.Int32;
            param[26].DbType = DbType.String;
            param[27].DbType = DbType.String;
            param[28].DbType = DbType.String;
            param[29].DbType = DbType.String;
            param[30].DbType = DbType.String;
            param[31].DbType = DbType.String;
            param[32].DbType = DbType.String;
            param[33].DbType = DbType.String;
            param[34].DbType = DbType.String;
            param[35].DbType = DbType.String;
            param[36].DbType = DbType.String;
            param[37].DbType = DbType.String;
            param[38].DbType = DbType.String;
            param[39].DbType = DbType.String;
            param[40].DbType = DbType.Decimal;
            param[41].DbType = DbType.Decimal;
            param[42].DbType = DbType.Int32;
            param[43].DbType = DbType.Decimal;
            param[44].DbType = DbType.Decimal;
            param[45].DbType = DbType.Int32;
            param[46].DbType = DbType.DateTime;
            param[47].DbType = DbType.String;
            param[48].DbType = DbType.DateTime;
            param[49].DbType = DbType.Int32;
            param[50].DbType = DbType.Int32;
            param[51].DbType = DbType.String;
            param[52].DbType = DbType.Int32;
            param[53].DbType = DbType.Int32;
            param[54].DbType = DbType.String;
            param[55].DbType = DbType.String;
            param[56].DbType = DbType.String;
            param[57].DbType = DbType.String;
            param[58].DbType = DbType.String;
            param[59].DbType = DbType.DateTime;
            return param;
        }
        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.MemberInfo mi)
        {
            // Supplies only @UID. No statement in this class uses this builder.
            SqlParameter[] param ={
								  new SqlParameter("@UID",mi.Uid)
                                  };
            param[0].DbType = DbType.Int32;
            return param;
        }
        /// <summary>
        /// 冻结积分
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public IDbDataParameter[] UpdateTicket(PelneLor.Model.MemberInfo mi)
        {
            // Supplies @UID and the usable stamps for Amenddj. A null amount becomes DBNull, and
            // otherwise the plain decimal is sent.
            SqlParameter[] param ={
								  new SqlParameter("@UID",mi.Uid),
                                   new SqlParameter("@fUsableStamps",mi.fUsableStamps==null?System.DBNull.Value:(object)mi.fUsableStamps.GetValueOrDefault())
                                  };
            param[0].DbType = DbType.Int32;
            param[1].DbType = DbType.Decimal;
            return param;
        }
        public IDbDataParameter[] Updateje(PelneLor.Model.MemberInfo mi)
        {
            // Supplies @UID and the balance for Amendje. Its layout matches UpdateTicket, but it
            // carries fSurplusCapital.
            SqlParameter[] param ={
								  new SqlParameter("@UID",mi.Uid),
                                   new SqlParameter("@fSurplusCapital",mi.fSurplusCapital==null?System.DBNull.Value:(object)mi.fSurplusCapital.GetValueOrDefault())
                                  };
            param[0].DbType = DbType.Int32;
            param[1].DbType = DbType.Decimal;
            return param;
        }
        public IDbDataParameter[] Updaterq(PelneLor.Model.MemberInfo mi)
        {
            // Supplies @UID and fLeaveDays as Int32 for Amendrq.
            SqlParameter[] param ={
								  new SqlParameter("@UID",mi.Uid),
                                   new SqlParameter("@fLeaveDays",mi.fLeaveDays==null?System.DBNull.Value:(object)mi.fLeaveDays.GetValueOrDefault())
                                  };
            param[0].DbType = DbType.Int32;
            param[1].DbType = DbType.Int32;
            return param;
        }
        public IDbDataParameter[] Updatehyz(PelneLor.Model.MemberInfo mi)
        {
            // Supplies @UID and uGroupId as Int32 for Amendhyz.
            SqlParameter[] param ={
								  new SqlParameter("@UID",mi.Uid),
                                   new SqlParameter("@uGroupId",mi.uGroupId==null?System.DBNull.Value:(object)mi.uGroupId.GetValueOrDefault())
                                  };
            param[0].DbType = DbType.Int32;
            param[1].DbType = DbType.Int32;
            return param;
        }
        #endregion

        #region 对象模型
        /// <summary>
        /// The UID is passed as a string parameter to the PelneLor_MemberInfoGetModelpd procedure.
        /// </summary>
        public PelneLor.Model.MemberInfo Getpd(string UID)
        {
            SqlParameter[] parms = { new SqlParameter("@UID", UID)};
            parms[0].DbType = DbType.String;
            PelneLor.Model.MemberInfo memberinfo = new PelneLor.Model.MemberInfo();
            // When the procedure returns no rows, the method returns the empty model created above
            // instead of null.
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MemberInfoGetModelpd", parms);
            // Each row replaces the model, so when several rows come back, the last one wins.
            if (ds.Tables[0] != null)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    memberinfo = new PelneLor.Model.MemberInfo(dr);
                }
            return memberinfo;
        }
        /// <summary>
        /// Loads every member row that the PelneLor_MemberInfo_GetModelhy procedure returns for the
        /// given uGroupId, one model per row.
        /// </summary>
        public List<PelneLor.Model.MemberInfo> Gethy(int id)
        {
            SqlParameter[] parms = { new SqlParameter("@uGroupId", id) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MemberInfo_GetModelhy", parms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion
    }
}
