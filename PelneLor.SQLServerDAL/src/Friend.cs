/*
 * Reads and writes rows of the PelneLor_Friend table with inline SQL text run through SqlHelper,
 * and reads friend listings from the VIW_Hycx view. Write methods join fixed column lists with the
 * shared where fragments, taking the four data parameters from ValueParas and @ID from
 * UpdateParas. Read methods pick one of two lazily built SELECT texts, may append equality filters
 * on caller-named columns, and pass the first result table to LoadListFromDataTable, which builds
 * one model per row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections.Generic;
namespace PelneLor.SQLServerDAL
{
	///<summary>
	/// 列表数据访问接口实现
	///</summary>
    [Serializable]
    public class Friend: PelneLor.IDAL.IFriend 
    {
		#region 接口操作
		/// <summary>
		/// 增加操作
		/// </summary>
		public int Create(PelneLor.Model.Friend mi)
		{
			// The ID column is absent from the insert list, so its value comes from the table
			// itself.
			string commandText = "Insert into [PelneLor_Friend](";
			commandText += "[UserName],[FriendName],[AddTime],[GrouuID])";
			commandText += "Values(";
			// The trailing SELECT returns the identity just created in this scope, and
			// ExecuteScalar passes it back as the result.
			commandText += "@UserName,@FriendName,@AddTime,@GrouuID) Select scope_IDENTITY() ";
			SqlParameter[] parameters = (SqlParameter[])ValueParas(mi);
			
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandText, parameters));
		}
		/// <summary>
		/// 删除操作
		/// </summary>
		public int Delete(PelneLor.Model.Friend mi)
		{
			string commandText = string.Empty;
			commandText = "Delete From [PelneLor_Friend]" + UpdateWhereSequel ;
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandText,(SqlParameter[])UpdateParas(mi)));
		}

		public int Deletez(PelneLor.Model.Friend mi)
		{
			string commandText = string.Empty;
			commandText = "Delete From [PelneLor_Friend]" + UpdateWhereSequelz ;
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandText,new SqlParameter[] { new SqlParameter("@ID", mi.GrouuID) }));
		}
		/// <summary>
		/// 修改操作
		/// </summary>
		public int Amend(PelneLor.Model.Friend mi)
		{
			string commandText = "Update [PelneLor_Friend] set ";
			commandText += "[UserName] = @UserName,[FriendName] = @FriendName,[AddTime] = @AddTime,[GrouuID] = @GrouuID";
			commandText += UpdateWhereSequel;
			// Combines the four data parameters with @ID from UpdateParas. All four columns are
			// overwritten, and empty strings or nulls in mi are stored as database nulls.
			List<SqlParameter> parameters = new List<SqlParameter>((SqlParameter[])ValueParas(mi));
			parameters.AddRange((SqlParameter[])UpdateParas(mi));
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandText, parameters.ToArray()));
		}

        public int Amend(int id, string columnName, object value)
        {
            string commandText = "Update [PelneLor_Friend] set ";
            // The column name is placed into the SQL text, so any ] in it is doubled to keep it
            // within one bracketed identifier. The value itself is sent as @Value.
            commandText = commandText + "[" + columnName.Replace("]", "]]") + "] =@Value";
            commandText += UpdateWhereSequel;
            SqlParameter[] parameters = { 
                                       new SqlParameter("@Value", value),
			                           new SqlParameter("@ID", id),
			                       };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandText, parameters));
        }

        public int Amend(string userName, string columnName, object value, string columnName1, object value1)
        {
            string commandText = "Update [PelneLor_Friend] set ";
            commandText = commandText + "[" + columnName.Replace("]", "]]") + "] =@Value, [" + columnName1.Replace("]", "]]") + "] =@Value1";
            // Filters on UserName rather than ID, so both columns change on every row that user
            // owns.
            commandText += " where UserName=@UserName";
            SqlParameter[] parameters = {
                                       new SqlParameter("@Value", value),
                                       new SqlParameter("@Value1", value1),
			                           new SqlParameter("@UserName", userName),
			                       };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandText, parameters));
        }
		/// <summary>
		/// 获取所有记录
		/// </summary>
		public List<PelneLor.Model.Friend> GetAll()
		{
			// The query text is taken from a new instance, so text assigned through the
			// SelectSequel setter on this object has no effect here.
			Friend friend=new Friend();
			DataTable dt=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, friend.SelectSequel).Tables[0];
			return LoadListFromDataTable(dt.DefaultView);
		}

        /// <summary>
        /// 按条件查询列表
        /// </summary>
        /// <param name="columnName">查询列名</param>
        /// <param name="value">参数</param>
        /// <returns>查询结果列表</returns>
        public List<PelneLor.Model.Friend> GetListByColumn(string columnName, object value)
        {
            // For example, columnName "UserName" produces "... Where [UserName] =@Value ",
            // matching rows by equality only.
            string selectSequel = new Friend().SelectSequel + " Where [" + columnName.Replace("]", "]]") + "] =@Value ";
            SqlParameter[] parameters = { 
			                           new SqlParameter("@Value", value),			                           
			                       };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selectSequel, parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.Friend> GetListByColumnhya(string columnName, object value)
        {
            // Uses the view query, whose rows include group and contact columns from VIW_Hycx in
            // addition to the friend columns.
            string selectSequel = new Friend().SelectSequelhy + " Where [" + columnName.Replace("]", "]]") + "] =@Value";
            SqlParameter[] parameters = { 
			                           new SqlParameter("@Value", value),			                           
			                       };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selectSequel, parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        public List<PelneLor.Model.Friend> GetListByColumnhy(string columnName, object value, string columnName1, object value1)
        {
            // The two equality tests are joined with AND, so a row must match both values.
            string selectSequel = new Friend().SelectSequelhy + " Where [" + columnName.Replace("]", "]]") + "] =@Value and [" + columnName1.Replace("]", "]]") + "] =@Value1";
            SqlParameter[] parameters = { 
                                       new SqlParameter("@Value", value),
                                       new SqlParameter("@Value1", value1),
			                       };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selectSequel, parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

		/// <summary>
		/// 数据表填充Model实体
		/// </summary>
        protected List<PelneLor.Model.Friend> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Friend> mList = new List<PelneLor.Model.Friend>();
            // The loop runs dv.Count times in view order. When the view is empty, Count - 1 is -1,
            // the loop never runs and the returned list is empty.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                mList.Add(new PelneLor.Model.Friend(dv[i].Row));
            }
            return mList;
        }
		/// <summary>
		/// 查询语句
		/// </summary>
        protected string SelectSequel
        {
            get
            {
                // The text is built on the first read and cached in the field, so later reads
                // return the same string until the setter replaces it.
                if (selectSequel == string.Empty)
                    selectSequel = "Select [ID],[UserName],[FriendName],[AddTime],[GrouuID], 1 PersistStatus  From [PelneLor_Friend] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }
        private string selectSequel = string.Empty;

        protected string SelectSequelhy
        {
            get
            {
                // Built lazily in the same way as SelectSequel. Each row also carries a constant
                // PersistStatus of 1.
                if (selectSequelhy == string.Empty)
                    selectSequelhy = "Select [ID],[FriendName],[GroupName],[uEMail],[cPersonIndex],[cQQNumber],[UserName],[GrouuID], 1 PersistStatus  From [VIW_Hycx] ";
                return selectSequelhy;
            }
            set { selectSequelhy = value; }
        }
        private string selectSequelhy = string.Empty;

		/// <summary>
		/// 修改条件
		/// </summary>
		protected string UpdateWhereSequel
		{
			get{ return " Where [ID] = @ID";}
		}

        protected string UpdateWhereSequelz
        {
            // Matches on GrouuID while keeping the parameter name @ID, so Deletez uses this
            // fragment and binds @ID to the group value.
            get { return " Where [GrouuID] = @ID"; }
        }
        /// <summary>
        /// 增删参数
        /// </summary>
        public IDbDataParameter[] ValueParas(PelneLor.Model.Friend mi)
        {
            // Empty strings and null values become DBNull. The string tests compare exactly
            // against string.Empty, so a null UserName or FriendName is passed through as null.
            SqlParameter[] values =
			{
                 new SqlParameter("@UserName", (mi.UserName == string.Empty )? Convert.DBNull : mi.UserName),
                 new SqlParameter("@FriendName", (mi.FriendName == string.Empty )? Convert.DBNull : mi.FriendName),
                 new SqlParameter("@AddTime", (mi.AddTime == null )? Convert.DBNull : mi.AddTime),			                      
                 new SqlParameter("@GrouuID", (mi.GrouuID == null )? Convert.DBNull : mi.GrouuID), 
			};			
			// The DbType assignments follow the array positions, so reordering the parameters
			// above means changing these indexes as well.
			values[0].DbType = DbType.String;
			values[1].DbType = DbType.String;
			values[2].DbType = DbType.String;
			values[3].DbType = DbType.Int32;
			return values;
        }
        /// <summary>
        /// 更改条件参数
        /// </summary>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.Friend mi)
        {
            // Supplies only @ID. Delete and the full Amend depend on this name, which matches the
            // UpdateWhereSequel fragment.
            SqlParameter[] values =	
			{
                 new SqlParameter("@ID", mi.ID ), 
			};
			values[0].DbType = DbType.Int32;
						
			return values;
        }
		#endregion
	}
}
