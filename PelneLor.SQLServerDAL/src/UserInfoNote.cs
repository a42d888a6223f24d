/*
 * Reads and writes rows of the PelneLor_UserInfoNote table. Create and Amend take column values
 * from ValueParas. By-id statements take @ID from UpdateParas to match the " Where [ID] = @ID"
 * suffix, and Amend merges both arrays because ValueParas has no @ID. Reads use either the
 * SelectSequel text, which adds a constant PersistStatus column of 1, or an explicit column list.
 * Each DataRow then becomes a model through LoadListFromDataTable or a row loop.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.DALProfile;
using PelneLor.Common;
using PelneLor.DBUtility;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:UserInfoNote
	/// </summary>
    [Serializable]
	public class UserInfoNote:PelneLor.IDAL.IUserInfoNote
	{		
		#region  BasicMethod

		#region  ExtensionMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		/// <param name="model">实体Model</param>
		public int Create(PelneLor.Model.UserInfoNote mi)
		{
			string SQLString = @"Insert into [PelneLor_UserInfoNote](";
			SQLString += @"[UserID],[TicketCount],[Causation],[BosomNote],[NoteDate],[NoteName],[NoteType],[BuckleOrAdd])";
			SQLString += @"Values(";
			SQLString += @"@UserID,@TicketCount,@Causation,@BosomNote,@NoteDate,@NoteName,@NoteType,@BuckleOrAdd) Select scope_IDENTITY() "; 
			SqlParameter[] parm = (SqlParameter[])ValueParas(mi);
			// scope_IDENTITY() in the same batch returns the ID generated by this insert, and
			// Create returns it.
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,SQLString,parm));
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="model">实体Model</param>
        public int Delete(PelneLor.Model.UserInfoNote mi)
        {
            string SQLString = string.Empty;
            // Only mi.ID matters here; the other fields of mi are ignored.
            SQLString = "Delete From [PelneLor_UserInfoNote]" + UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, SQLString, (SqlParameter[])UpdateParas(mi)));
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="strdel">条件</param>
        /// <returns></returns>
        public int Deletetj(string strdel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete PelneLor_UserInfoNote ");
            // strdel is appended as raw SQL. An empty or whitespace-only condition adds no where,
            // so every row in the table is deleted, and a null strdel throws on Trim.
            if (strdel.Trim() != "")
            {
                strSql.Append(" where " + strdel);
            }
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString()));
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">实体Model</param>
        public int Amend(PelneLor.Model.UserInfoNote mi)
        {
            string SQLString = @"Update [PelneLor_UserInfoNote] set ";
            SQLString += @"[UserID] = @UserID,[TicketCount] = @TicketCount,[Causation] = @Causation,[BosomNote] = @BosomNote,[NoteDate] = @NoteDate,[NoteName] = @NoteName,[NoteType] = @NoteType,[BuckleOrAdd] = @BuckleOrAdd";
			SQLString += UpdateWhereSequel;
			// ValueParas binds the column values but not @ID, so UpdateParas is appended to feed
			// the where suffix; an ID that matches no row updates nothing.
			List<SqlParameter> parms = new List<SqlParameter>((SqlParameter[])ValueParas(mi));
			parms.AddRange((SqlParameter[])UpdateParas(mi));
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,SQLString,parms.ToArray()));
		}

		/// <summary>
		/// 获取数据条目 
		/// </summary>
		public List<PelneLor.Model.UserInfoNote> GetAll()
		{
		    // A fresh instance supplies the select text, so a SelectSequel assigned on this
		    // instance is not used here.
		    DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, new UserInfoNote().SelectSequel).Tables[0];
			return LoadListFromDataTable(dt.DefaultView) ;
		}

        /// <summary>
        /// 通过列名得到YXShop_UserInfoNote集合
        /// </summary>
        public List<PelneLor.Model.UserInfoNote> GetListByColumn(string columnName,object value)
        {
            // The column name is bracketed with any ] doubled, so "a]b" becomes [a]]b] and stays
            // one identifier; the value is bound through @Value.
            string SqlString=new UserInfoNote().SelectSequel + " Where ["+(columnName ?? string.Empty).Replace("]", "]]")+"] =@Value ";
            SqlParameter[] prams=
            {
                new SqlParameter("@Value",value)
            };
            DataTable dt=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,SqlString,prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 把数据装配到List中。
        /// </summary>
        protected List<PelneLor.Model.UserInfoNote> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.UserInfoNote> ReValue = new List<PelneLor.Model.UserInfoNote>();
            // Keeps the view's order; an empty view gives an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
		    {
                ReValue.Add(new PelneLor.Model.UserInfoNote(dv[i].Row));
            }
		  	return ReValue;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.UserInfoNote> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,UserID,TicketCount,Causation,BosomNote,NoteDate,NoteName,NoteType,BuckleOrAdd ");
            strSql.Append(" FROM PelneLor_UserInfoNote ");
            // strWhere is appended as raw SQL after where and must not be null; blank text returns
            // every row. The result is an empty list, not null, when nothing matches.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            List<PelneLor.Model.UserInfoNote> modeList = new List<PelneLor.Model.UserInfoNote>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    modeList.Add(new PelneLor.Model.UserInfoNote(dr));
                }
            }
            return modeList;
        }
        #endregion  ExtensionMethod
        #endregion  BasicMethod
        #region  Attribute
        string selectSequel = string.Empty;
		protected string SelectSequel{
			set{ this.selectSequel = value;}
			get{ 
				// Filled on first read; assigning an empty string restores this default on the
				// next read.
				if (this.selectSequel == string.Empty)
					this.selectSequel =  "Select [ID],[UserID],[TicketCount],[Causation],[BosomNote],[NoteDate],[NoteName],[NoteType],[BuckleOrAdd],1 PersistStatus  From [PelneLor_UserInfoNote] " ;
				return this.selectSequel;
			}
		}

		protected string UpdateWhereSequel { 
			get { 
				// The leading space lets this be appended straight after the table name or the set
				// list.
				return " Where [ID] = @ID" ;
			}
		}
		#endregion 
        /// <summary>
        /// 设置参数
        /// </summary>
        public IDbDataParameter[] ValueParas(PelneLor.Model.UserInfoNote mi)
		{
			// The first eight slots follow the order of the column lists in Create and Amend, and
			// the DbType lines address them by index, so a reorder must renumber both. Text fields
			// equal to string.Empty are sent as database NULL.
			SqlParameter[] parm = new SqlParameter[59] ;
			parm[0] = new SqlParameter("@UserID",mi.UserID == null ?(object)DBNull.Value : (object)mi.UserID);
			parm[1] = new SqlParameter("@TicketCount",mi.TicketCount == null ?(object)DBNull.Value : (object)mi.TicketCount);
			parm[2] = new SqlParameter("@Causation",mi.Causation ==string.Empty ? (object)DBNull.Value :(object)mi.Causation);
		    parm[3] = new SqlParameter("@BosomNote",mi.BosomNote ==string.Empty ? (object)DBNull.Value :(object)mi.BosomNote);
			parm[4] = new SqlParameter("@NoteDate",mi.NoteDate == null ?(object)DBNull.Value : (object)mi.NoteDate);
			parm[5] = new SqlParameter("@NoteName",mi.NoteName ==string.Empty ? (object)DBNull.Value :(object)mi.NoteName);
			parm[6] = new SqlParameter("@NoteType",mi.NoteType == null ?(object)DBNull.Value : (object)mi.NoteType);
			parm[7] = new SqlParameter("@BuckleOrAdd",mi.BuckleOrAdd == null ?(object)DBNull.Value : (object)mi.BuckleOrAdd);
		    parm[0].DbType = DbType.Int32;
			parm[1].DbType = DbType.Decimal;
			parm[2].DbType = DbType.String;
			parm[3].DbType = DbType.String;
			parm[4].DbType = DbType.String;
			parm[5].DbType = DbType.String;
			parm[6].DbType = DbType.Int32;
			parm[7].DbType = DbType.Int32;
			return parm;
		}

        /// <summary>
        /// 设置参数（更新专用）
        /// </summary>
		public IDbDataParameter[] UpdateParas(PelneLor.Model.UserInfoNote mi) 
		{
			// Carries only @ID from mi.ID, for the where suffix used by Delete and Amend.
			SqlParameter[] parm = new SqlParameter[1] ;
			parm[0] = new SqlParameter("@ID",mi.ID);
			parm[0].DbType = DbType.Int32;
			return parm;			
		}
	}
}
