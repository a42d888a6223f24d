/*
 * Sends the site-wide settings record to SQL Server stored procedures and reads it back. Amend
 * takes all 46 setting values, UpdatePara turns them into a named SqlParameter array, and
 * PelneLor_SystemModify is executed with that array. GetId calls PelneLor_getSystem for one Sys_ID
 * and returns the raw first result table without mapping it to a model. Neither method keeps
 * state, so the class needs no setup and calls can come in any order. The parameter lists of Amend
 * and UpdatePara must stay identical in order and type, because Amend forwards its arguments to
 * UpdatePara by position.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelneLor.DALProfile;
using PelneLor.Model;
using System.Data.OleDb;
using System.Data.Common;
using PelneLor.IDAL;
using PelneLor.DBUtility;


namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:SystemManage
	/// </summary>
	[Serializable]
	public class SystemManage:ISystemManage
	{

		#region 方法实体
		/// <summary>
		/// 修改方法
		/// </summary>
        /// <returns>受影响行数</returns>
		public  Int32 Amend(int Sys_ID,string  Sys_WebName,string  Sys_Url,string  Sys_KeyWord,string  Sys_Describe,string  Sys_Records,string  Sys_Email,string  Sys_Address,string  Sys_Telephone,string  Sys_Fax,string  Sys_Mobile,string  Sys_MobileForSend,string  Sys_Copy,int?   Sys_IsColse,string  Sys_ColseExplain,int?   Sys_IsBBSColse,string  Sys_BBSColseExplain,int?   Sys_IsAllowReg,int?   Sys_DummyMoney,decimal?   Sys_DummyMoneyNum,DateTime?   Sys_DummyMoneyDateStart,DateTime?   Sys_DummyMoneyDateEnd,int?   Sys_IsRegGiveIntegral,decimal?   Sys_RegGiveIntegralNum,DateTime?   Sys_SorceDateStart,DateTime?   Sys_SorceDateEnd,int?   Sys_SiteMode,int?   Sys_IsAllowWaterMark,int?   Sys_WaterMarkPosition,int?   Sys_IsAllowImageMark,int?   Sys_ImageMarkPosition,int?   Sys_ImageDiaphaneity,decimal?   Sys_MarPriPropment,string  Sys_ConSumeIntegralName,string  Sys_ProductPrefix,int?   Sys_CommentProduct,int?   Sys_OrderRemind,int?   Sys_CacheDelay,string  Sys_StatCode,int?   Sys_IsAllowVisitorBuy,int?   Sys_Ordered,int?   Sys_Payed,int?   Sys_Consignment, string Sys_WaterMarkChatacter, int? Sys_WhetherSendEmail, int? Sys_WhetherRegAuditing)
		{
			
			// The argument order here must match UpdatePara's signature exactly, and since many
			// neighbours share a type, a swapped pair would still compile while sending values to
			// the wrong setting. The scalar is converted with Convert.ToInt32, so a null result
			// becomes 0.
			return  Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.StoredProcedure,"PelneLor_SystemModify",(SqlParameter[])UpdatePara(Sys_ID,Sys_WebName,Sys_Url,Sys_KeyWord,Sys_Describe,Sys_Records,Sys_Email,Sys_Address,Sys_Telephone,Sys_Fax,Sys_Mobile,Sys_MobileForSend,Sys_Copy,Sys_IsColse,Sys_ColseExplain,Sys_IsBBSColse,Sys_BBSColseExplain,Sys_IsAllowReg,Sys_DummyMoney,Sys_DummyMoneyNum,Sys_DummyMoneyDateStart,Sys_DummyMoneyDateEnd,Sys_IsRegGiveIntegral,Sys_RegGiveIntegralNum,Sys_SorceDateStart,Sys_SorceDateEnd,Sys_SiteMode,Sys_IsAllowWaterMark,Sys_WaterMarkPosition,Sys_IsAllowImageMark,Sys_ImageMarkPosition,Sys_ImageDiaphaneity,Sys_MarPriPropment,Sys_ConSumeIntegralName,Sys_ProductPrefix,Sys_CommentProduct,Sys_OrderRemind,Sys_CacheDelay,Sys_StatCode,Sys_IsAllowVisitorBuy,Sys_Ordered,Sys_Payed,Sys_Consignment, Sys_WaterMarkChatacter, Sys_WhetherSendEmail, Sys_WhetherRegAuditing)));
		}
		#endregion

		#region 扩展方法
		
		/// <summary>
		/// 检索数据
		/// </summary>
		/// <returns>数据表</returns>		
		public  DataTable GetId(int id)
		{
			// The procedure reads the record key from the single @Sys_ID parameter.
			SqlParameter[] arrayParameter ={
											   new SqlParameter("@Sys_ID",id)
										   };
			// Only Tables[0] is returned, so any further result sets the procedure produces are
			// dropped; the table may hold no rows.
			DataTable dt=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.StoredProcedure,"PelneLor_getSystem",arrayParameter ).Tables[0];			
			return dt;
		}
		#endregion

		#region 公共方法

		/// <summary>
		/// 获取更新参数
		/// </summary>
		public  IDbDataParameter[] UpdatePara(int Sys_ID,string  Sys_WebName,string  Sys_Url,string  Sys_KeyWord,string  Sys_Describe,string  Sys_Records,string  Sys_Email,string  Sys_Address,string  Sys_Telephone,string  Sys_Fax,string  Sys_Mobile,string  Sys_MobileForSend,string  Sys_Copy,int?   Sys_IsColse,string  Sys_ColseExplain,int?   Sys_IsBBSColse,string  Sys_BBSColseExplain,int?   Sys_IsAllowReg,int?   Sys_DummyMoney,decimal?   Sys_DummyMoneyNum,DateTime?   Sys_DummyMoneyDateStart,DateTime?   Sys_DummyMoneyDateEnd,int?   Sys_IsRegGiveIntegral,decimal?   Sys_RegGiveIntegralNum,DateTime?   Sys_SorceDateStart,DateTime?   Sys_SorceDateEnd,int?   Sys_SiteMode,int?   Sys_IsAllowWaterMark,int?   Sys_WaterMarkPosition,int?   Sys_IsAllowImageMark,int?   Sys_ImageMarkPosition,int?   Sys_ImageDiaphaneity,decimal?   Sys_MarPriPropment,string  Sys_ConSumeIntegralName,string  Sys_ProductPrefix,int?   Sys_CommentProduct,int?   Sys_OrderRemind,int?   Sys_CacheDelay,string  Sys_StatCode,int?   Sys_IsAllowVisitorBuy,int?   Sys_Ordered,int?   Sys_Payed, int? Sys_Consignment, string Sys_WaterMarkChatacter, int? Sys_WhetherSendEmail, int? Sys_WhetherRegAuditing)
		{
			
			// There is one slot for each of the 46 arguments. Adding a setting means enlarging
			// this array, adding a parameter line, adding a DbType line at the same index, and
			// extending both signatures.
			SqlParameter[] arParms = new SqlParameter[46];

			// Each string setting equal to string.Empty is sent as DBNull, so clearing a text
			// field in the caller stores NULL. A null string does not equal string.Empty, so this
			// check does not turn it into DBNull.
			arParms[0] = new SqlParameter("@Sys_WebName", Sys_WebName==string.Empty?  DBNull.Value:(object)Sys_WebName);			
			arParms[1] = new SqlParameter("@Sys_Url", Sys_Url==string.Empty?  DBNull.Value:(object)Sys_Url);			
			arParms[2] = new SqlParameter("@Sys_KeyWord", Sys_KeyWord==string.Empty?  DBNull.Value:(object)Sys_KeyWord);			
			arParms[3] = new SqlParameter("@Sys_Describe", Sys_Describe==string.Empty?  DBNull.Value:(object)Sys_Describe);			
			arParms[4] = new SqlParameter("@Sys_Records", Sys_Records==string.Empty?  DBNull.Value:(object)Sys_Records);			
			arParms[5] = new SqlParameter("@Sys_Email", Sys_Email==string.Empty?  DBNull.Value:(object)Sys_Email);			
			arParms[6] = new SqlParameter("@Sys_Address", Sys_Address==string.Empty?  DBNull.Value:(object)Sys_Address);			
			arParms[7] = new SqlParameter("@Sys_Telephone", Sys_Telephone==string.Empty?  DBNull.Value:(object)Sys_Telephone);			
			arParms[8] = new SqlParameter("@Sys_Fax", Sys_Fax==string.Empty?  DBNull.Value:(object)Sys_Fax);			
			arParms[9] = new SqlParameter("@Sys_Mobile", Sys_Mobile==string.Empty?  DBNull.Value:(object)Sys_Mobile);			
			arParms[10] = new SqlParameter("@Sys_MobileForSend", Sys_MobileForSend==string.Empty?  DBNull.Value:(object)Sys_MobileForSend);			
			arParms[11] = new SqlParameter("@Sys_Copy", Sys_Copy==string.Empty?  DBNull.Value:(object)Sys_Copy);			
			// Each nullable number, date or flag with no value becomes DBNull. A present value is
			// boxed as-is, so Sys_IsColse = 0 is sent as 0, while Sys_IsColse = null is sent as
			// NULL.
			arParms[12] = new SqlParameter("@Sys_IsColse", Sys_IsColse==null?  DBNull.Value:(object)Sys_IsColse);			
			arParms[13] = new SqlParameter("@Sys_ColseExplain", Sys_ColseExplain==string.Empty?  DBNull.Value:(object)Sys_ColseExplain);			
			arParms[14] = new SqlParameter("@Sys_IsBBSColse", Sys_IsBBSColse==null?  DBNull.Value:(object)Sys_IsBBSColse);			
			arParms[15] = new SqlParameter("@Sys_BBSColseExplain", Sys_BBSColseExplain==string.Empty?  DBNull.Value:(object)Sys_BBSColseExplain);			
			arParms[16] = new SqlParameter("@Sys_IsAllowReg", Sys_IsAllowReg==null?  DBNull.Value:(object)Sys_IsAllowReg);			
			arParms[17] = new SqlParameter("@Sys_DummyMoney", Sys_DummyMoney==null?  DBNull.Value:(object)Sys_DummyMoney);			
			arParms[18] = new SqlParameter("@Sys_DummyMoneyNum", Sys_DummyMoneyNum==null?  DBNull.Value:(object)Sys_DummyMoneyNum);			
			arParms[19] = new SqlParameter("@Sys_DummyMoneyDateStart", Sys_DummyMoneyDateStart==null?  DBNull.Value:(object)Sys_DummyMoneyDateStart);			
			arParms[20] = new SqlParameter("@Sys_DummyMoneyDateEnd", Sys_DummyMoneyDateEnd==null?  DBNull.Value:(object)Sys_DummyMoneyDateEnd);			
			arParms[21] = new SqlParameter("@Sys_IsRegGiveIntegral", Sys_IsRegGiveIntegral==null?  DBNull.Value:(object)Sys_IsRegGiveIntegral);			
			arParms[22] = new SqlParameter("@Sys_RegGiveIntegralNum", Sys_RegGiveIntegralNum==null?  DBNull.Value:(object)Sys_RegGiveIntegralNum);			
			// Both score-period dates follow the same null rule on their own, so one end can be
			// NULL while the other holds a date.
			arParms[23] = new SqlParameter("@Sys_SorceDateStart", Sys_SorceDateStart==null?  DBNull.Value:(object)Sys_SorceDateStart);			
			arParms[24] = new SqlParameter("@Sys_SorceDateEnd", Sys_SorceDateEnd==null?  DBNull.Value:(object)Sys_SorceDateEnd);			
			arParms[25] = new SqlParameter("@Sys_SiteMode", Sys_SiteMode==null?  DBNull.Value:(object)Sys_SiteMode);			
			arParms[26] = new SqlParameter("@Sys_IsAllowWaterMark", Sys_IsAllowWaterMark==null?  DBNull.Value:(object)Sys_IsAllowWaterMark);			
			arParms[27] = new SqlParameter("@Sys_WaterMarkPosition", Sys_WaterMarkPosition==null?  DBNull.Value:(object)Sys_WaterMarkPosition);			
			arParms[28] = new SqlParameter("@Sys_IsAllowImageMark", Sys_IsAllowImageMark==null?  DBNull.Value:(object)Sys_IsAllowImageMark);			
			arParms[29] = new SqlParameter("@Sys_ImageMarkPosition", Sys_ImageMarkPosition==null?  DBNull.Value:(object)Sys_ImageMarkPosition);			
			arParms[30] = new SqlParameter("@Sys_ImageDiaphaneity", Sys_ImageDiaphaneity==null?  DBNull.Value:(object)Sys_ImageDiaphaneity);			
			// Sys_MarPriPropment is a decimal?, and its DbType is set to Decimal further down.
			arParms[31] = new SqlParameter("@Sys_MarPriPropment", Sys_MarPriPropment==null?  DBNull.Value:(object)Sys_MarPriPropment);			
			arParms[32] = new SqlParameter("@Sys_ConSumeIntegralName", Sys_ConSumeIntegralName==string.Empty?  DBNull.Value:(object)Sys_ConSumeIntegralName);			
			arParms[33] = new SqlParameter("@Sys_ProductPrefix", Sys_ProductPrefix==string.Empty?  DBNull.Value:(object)Sys_ProductPrefix);			
			arParms[34] = new SqlParameter("@Sys_CommentProduct", Sys_CommentProduct==null?  DBNull.Value:(object)Sys_CommentProduct);			
			arParms[35] = new SqlParameter("@Sys_OrderRemind", Sys_OrderRemind==null?  DBNull.Value:(object)Sys_OrderRemind);			
			arParms[36] = new SqlParameter("@Sys_CacheDelay", Sys_CacheDelay==null?  DBNull.Value:(object)Sys_CacheDelay);			
			arParms[37] = new SqlParameter("@Sys_StatCode", Sys_StatCode==string.Empty?  DBNull.Value:(object)Sys_StatCode);			
			arParms[38] = new SqlParameter("@Sys_IsAllowVisitorBuy", Sys_IsAllowVisitorBuy==null?  DBNull.Value:(object)Sys_IsAllowVisitorBuy);			
			arParms[39] = new SqlParameter("@Sys_Ordered", Sys_Ordered==null?  DBNull.Value:(object)Sys_Ordered);			
			arParms[40] = new SqlParameter("@Sys_Payed", Sys_Payed==null?  DBNull.Value:(object)Sys_Payed);			
			arParms[41] = new SqlParameter("@Sys_Consignment", Sys_Consignment==null?  DBNull.Value:(object)Sys_Consignment);			
			// Sys_ID sits at index 42 rather than first. SqlClient binds stored-procedure
			// parameters by name, so the position in the array does not affect the call. Only the
			// indexes of the DbType lines below must match. Sys_ID is a plain int, so it always
			// has a value and is never DBNull.
			arParms[42] = new SqlParameter("@Sys_ID", Sys_ID);
			// The three trailing settings were placed after Sys_ID, so their indexes, 43 to 45,
			// must stay in line with the DbType assignments at the end of the block.
			arParms[43] = new SqlParameter("@Sys_WaterMarkChatacter", Sys_WaterMarkChatacter == string.Empty ? DBNull.Value : (object)Sys_WaterMarkChatacter);
            arParms[44] = new SqlParameter("@Sys_WhetherSendEmail", Sys_WhetherSendEmail == null ? DBNull.Value : (object)Sys_WhetherSendEmail);
            arParms[45] = new SqlParameter("@Sys_WhetherRegAuditing", Sys_WhetherRegAuditing == null ? DBNull.Value : (object)Sys_WhetherRegAuditing);

			// Setting DbType explicitly fixes each parameter's type even when its value is DBNull,
			// because in that case no type can be inferred from the value.
			arParms[0].DbType = System.Data.DbType.String;			
			arParms[1].DbType = System.Data.DbType.String;			
			arParms[2].DbType = System.Data.DbType.String;			
			arParms[3].DbType = System.Data.DbType.String;			
			arParms[4].DbType = System.Data.DbType.String;			
			arParms[5].DbType = System.Data.DbType.String;			
			arParms[6].DbType = System.Data.DbType.String;			
			arParms[7].DbType = System.Data.DbType.String;			
			arParms[8].DbType = System.Data.DbType.String;			
			arParms[9].DbType = System.Data.DbType.String;			
			arParms[10].DbType = System.Data.DbType.String;			
			arParms[11].DbType = System.Data.DbType.String;			
			// The int? flags and positions use Int32, and their order must follow the parameter
			// block exactly. For example, index 12 is @Sys_IsColse and index 13 is the string
			// @Sys_ColseExplain.
			arParms[12].DbType = System.Data.DbType.Int32;			
			arParms[13].DbType = System.Data.DbType.String;			
			arParms[14].DbType = System.Data.DbType.Int32;			
			arParms[15].DbType = System.Data.DbType.String;			
			arParms[16].DbType = System.Data.DbType.Int32;			
			arParms[17].DbType = System.Data.DbType.Int32;			
			// Money amounts, at indexes 18 and 22, are Decimal, and the two date pairs, at indexes
			// 19–20 and 23–24, are DateTime.
			arParms[18].DbType = System.Data.DbType.Decimal;			
			arParms[19].DbType = System.Data.DbType.DateTime;			
			arParms[20].DbType = System.Data.DbType.DateTime;			
			arParms[21].DbType = System.Data.DbType.Int32;			
			arParms[22].DbType = System.Data.DbType.Decimal;			
			arParms[23].DbType = System.Data.DbType.DateTime;			
			arParms[24].DbType = System.Data.DbType.DateTime;			
			arParms[25].DbType = System.Data.DbType.Int32;			
			arParms[26].DbType = System.Data.DbType.Int32;			
			arParms[27].DbType = System.Data.DbType.Int32;			
			arParms[28].DbType = System.Data.DbType.Int32;			
			arParms[29].DbType = System.Data.DbType.Int32;			
			arParms[30].DbType = System.Data.DbType.Int32;			
			arParms[31].DbType = System.Data.DbType.Decimal;			
			arParms[32].DbType = System.Data.DbType.String;			
			arParms[33].DbType = System.Data.DbType.String;			
			arParms[34].DbType = System.Data.DbType.Int32;			
			arParms[35].DbType = System.Data.DbType.Int32;			
			arParms[36].DbType = System.Data.DbType.Int32;			
			arParms[37].DbType = System.Data.DbType.String;			
			arParms[38].DbType = System.Data.DbType.Int32;			
			arParms[39].DbType = System.Data.DbType.Int32;			
			arParms[40].DbType = System.Data.DbType.Int32;			
			arParms[41].DbType = System.Data.DbType.Int32;
			// Index 42 is @Sys_ID, an Int32 like the other numeric keys.
			arParms[42].DbType = System.Data.DbType.Int32;
			arParms[43].DbType = System.Data.DbType.String;
			arParms[44].DbType = System.Data.DbType.Int32;
			arParms[45].DbType = System.Data.DbType.Int32;
			// The returned array is a SqlParameter[] typed as IDbDataParameter[], which Amend
			// casts back before passing it to SqlHelper.
			return arParms;

		}
		#endregion
	}
}
