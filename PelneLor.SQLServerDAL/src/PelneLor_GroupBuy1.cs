/*
 * Stores group-buy activities in the PelneLor_GroupBuy1 table and reads them back, using SqlHelper
 * against Configuration.ConnectionString and DbHelper for paging. The basic methods cover the
 * usual create, read, update and delete work keyed by Id, plus a max-ID lookup, an existence
 * check, filtered lists and paged tables. The extension methods change counters and state in place
 * with set-based updates. AddPers shifts the ActiviPers booking count. UpdateState moves rows
 * between states 2, 3 and 4 by comparing the database clock with ActivityTime1 and ActivityTime2.
 * Several methods append a caller-supplied where fragment verbatim to their SQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DALProfile;
using PelneLor.Model;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PelneLor_GroupBuy1
	/// </summary>
	public class PelneLor_GroupBuy1:DbBase,IYXShop_GroupBuy1
	{
		#region  BasicMethod

        /// <summary>
        /// 获取Id最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // MAX over an empty table yields SQL NULL, which the check below turns into 0.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(ID) from PelneLor_GroupBuy1");
            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            // A missing scalar or DBNull, meaning no rows, gives 0; otherwise the largest Id is
            // converted to int.
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int Id)
        {
            // The method counts rows with the given Id and reports true for any count above zero.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PelneLor_GroupBuy1");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)
			};
            parameters[0].Value = Id;

            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (obj != null && obj != DBNull.Value && Convert.ToInt32(obj) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.PelneLor_GroupBuy1 model)
        {
            // All eighteen data columns are inserted; Id is not listed and is read back
            // afterwards.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_GroupBuy1(");
            strSql.Append("MemID,MemName,ProID,ProName,AimNum,BailScalar,Area,TitleStr,DescribeStr,ContentStr,PicUrl,StateStr,CreateTime,CreateIP,ActivityTime1,ActivityTime2,ActivityQq,ActiviPers)");
            strSql.Append(" values (");
            strSql.Append("@MemID,@MemName,@ProID,@ProName,@AimNum,@BailScalar,@Area,@TitleStr,@DescribeStr,@ContentStr,@PicUrl,@StateStr,@CreateTime,@CreateIP,@ActivityTime1,@ActivityTime2,@ActivityQq,@ActiviPers)");
            // The second statement returns the identity value generated by this insert, so
            // ExecuteScalar yields the new Id.
            strSql.Append(";select @@IDENTITY");
            // Each parameter's position in this array must match the index used in the value
            // assignments below. Here @ActivityQq is declared without a size.
            SqlParameter[] parameters = {
					new SqlParameter("@MemID", SqlDbType.Int,4),
					new SqlParameter("@MemName", SqlDbType.VarChar,50),
					new SqlParameter("@ProID", SqlDbType.Int,4),
					new SqlParameter("@ProName", SqlDbType.VarChar,50),
					new SqlParameter("@AimNum", SqlDbType.Int,4),
					new SqlParameter("@BailScalar", SqlDbType.Float,8),
					new SqlParameter("@Area", SqlDbType.VarChar,50),
					new SqlParameter("@TitleStr", SqlDbType.VarChar,100),
					new SqlParameter("@DescribeStr", SqlDbType.VarChar,500),
					new SqlParameter("@ContentStr", SqlDbType.Text),
					new SqlParameter("@PicUrl", SqlDbType.VarChar,50),
					new SqlParameter("@StateStr", SqlDbType.TinyInt,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@CreateIP", SqlDbType.VarChar,50),
					new SqlParameter("@ActivityTime1", SqlDbType.DateTime),
					new SqlParameter("@ActivityTime2", SqlDbType.DateTime),
					new SqlParameter("@ActivityQq",SqlDbType.VarChar),
					new SqlParameter("@ActiviPers",SqlDbType.Int)};
            parameters[0].Value = model.MemID;
            parameters[1].Value = model.MemName;
            parameters[2].Value = model.ProID;
            parameters[3].Value = model.ProName;
            parameters[4].Value = model.AimNum;
            parameters[5].Value = model.BailScalar;
            parameters[6].Value = model.Area;
            parameters[7].Value = model.TitleStr;
            parameters[8].Value = model.DescribeStr;
            parameters[9].Value = model.ContentStr;
            parameters[10].Value = model.PicUrl;
            parameters[11].Value = model.StateStr;
            parameters[12].Value = model.CreateTime;
            parameters[13].Value = model.CreateIP;
            parameters[14].Value = model.ActivityTime1;
            parameters[15].Value = model.ActivityTime2;
            parameters[16].Value = model.ActivityQq;
            parameters[17].Value = model.ActiviPers;
            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // If no scalar comes back, 1 is returned in place of an Id; otherwise the identity,
            // which SQL Server returns as a decimal, is converted to int.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_GroupBuy1 model)
        {
            // ActivityQq and ActiviPers are absent from the set list, so an update leaves their
            // stored values unchanged; the booking count changes only through AddPers.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_GroupBuy1 set ");
            strSql.Append("MemID=@MemID,");
            strSql.Append("MemName=@MemName,");
            strSql.Append("ProID=@ProID,");
            strSql.Append("ProName=@ProName,");
            strSql.Append("AimNum=@AimNum,");
            strSql.Append("BailScalar=@BailScalar,");
            strSql.Append("Area=@Area,");
            strSql.Append("TitleStr=@TitleStr,");
            strSql.Append("DescribeStr=@DescribeStr,");
            strSql.Append("ContentStr=@ContentStr,");
            strSql.Append("PicUrl=@PicUrl,");
            strSql.Append("StateStr=@StateStr,");
            strSql.Append("CreateTime=@CreateTime,");
            strSql.Append("CreateIP=@CreateIP,");
            strSql.Append("ActivityTime1=@ActivityTime1,");
            strSql.Append("ActivityTime2=@ActivityTime2");
            strSql.Append(" where Id=@Id ");
            // @Id sits at index 0 here, so every other index is one higher than in Add.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@MemID", SqlDbType.Int,4),
					new SqlParameter("@MemName", SqlDbType.VarChar,50),
					new SqlParameter("@ProID", SqlDbType.Int,4),
					new SqlParameter("@ProName", SqlDbType.VarChar,50),
					new SqlParameter("@AimNum", SqlDbType.Int,4),
					new SqlParameter("@BailScalar", SqlDbType.Float,8),
					new SqlParameter("@Area", SqlDbType.VarChar,50),
					new SqlParameter("@TitleStr", SqlDbType.VarChar,100),
					new SqlParameter("@DescribeStr", SqlDbType.VarChar,500),
					new SqlParameter("@ContentStr", SqlDbType.Text),
					new SqlParameter("@PicUrl", SqlDbType.VarChar,50),
					new SqlParameter("@StateStr", SqlDbType.TinyInt,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@CreateIP", SqlDbType.VarChar,50),
					new SqlParameter("@ActivityTime1", SqlDbType.DateTime),
					new SqlParameter("@ActivityTime2", SqlDbType.DateTime)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.MemID;
            parameters[2].Value = model.MemName;
            parameters[3].Value = model.ProID;
            parameters[4].Value = model.ProName;
            parameters[5].Value = model.AimNum;
            parameters[6].Value = model.BailScalar;
            parameters[7].Value = model.Area;
            parameters[8].Value = model.TitleStr;
            parameters[9].Value = model.DescribeStr;
            parameters[10].Value = model.ContentStr;
            parameters[11].Value = model.PicUrl;
            parameters[12].Value = model.StateStr;
            parameters[13].Value = model.CreateTime;
            parameters[14].Value = model.CreateIP;
            parameters[15].Value = model.ActivityTime1;
            parameters[16].Value = model.ActivityTime2;

            // The affected-row count is discarded, so the caller cannot tell whether a row matched
            // the Id.
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int Id)
        {

            // Nothing is reported back, and deleting an Id that does not exist raises no error.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete PelneLor_GroupBuy1 ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)
			};
            parameters[0].Value = Id;

            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public PelneLor.Model.PelneLor_GroupBuy1 GetModel(int Id)
        {

            // This reads the same nineteen columns that GetList reads, so the model constructor
            // sees the same shape of row from both.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,MemID,MemName,ProID,ProName,AimNum,BailScalar,Area,TitleStr,DescribeStr,ContentStr,PicUrl,StateStr,CreateTime,CreateIP,ActivityTime1,ActivityTime2,ActivityQq,ActiviPers from PelneLor_GroupBuy1 ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)
			};
            parameters[0].Value = Id;

            PelneLor.Model.PelneLor_GroupBuy1 model = null;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // Only the first row is used, and null is returned when no row has that Id.
            if (ds.Tables[0].Rows.Count > 0)
            {
                model = new PelneLor.Model.PelneLor_GroupBuy1(ds.Tables[0].Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<PelneLor.Model.PelneLor_GroupBuy1> GetList(string strWhere)
        {
            // The returned list is never null and is empty when nothing matches.
            System.Collections.Generic.List<PelneLor.Model.PelneLor_GroupBuy1> lisReturn = new System.Collections.Generic.List<PelneLor.Model.PelneLor_GroupBuy1>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,MemID,MemName,ProID,ProName,AimNum,BailScalar,Area,TitleStr,DescribeStr,ContentStr,PicUrl,StateStr,CreateTime,CreateIP,ActivityTime1,ActivityTime2,ActivityQq,ActiviPers ");
            strSql.Append(" FROM PelneLor_GroupBuy1 ");
            // strWhere must not be null, because Trim is called on it. An empty or all-whitespace
            // value selects every row; anything else is appended verbatim after where, with no
            // ordering applied.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lisReturn.Add(new PelneLor.Model.PelneLor_GroupBuy1(dr));
                }
            }
            return lisReturn;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataTable GetPages(int PageSize, int PageIndex, out int PageRecords, out int PageSizes, string strWhere)
        {
            // Both outputs are reset to 0 and then filled by ExecutePage with the total record
            // count and the page figure it computes.
            PageRecords = 0;
            PageSizes = 0;
            string tblFullName = " * ";//查询字段
            string whereCondition = " PelneLor_GroupBuy1 ";//表名及查询条件
            if (!String.IsNullOrEmpty(strWhere))
            {
                whereCondition += " where " + strWhere;
            }
            string priKey = "Id";//主键ID
            string sort = "order by CreateTime Desc";//排序

            // Columns, the table name with its optional where clause, the key Id and a
            // newest-first CreateTime sort are handed to ExecutePage as separate strings.
            return DbHelper.ExecutePage(tblFullName, whereCondition, priKey, sort, PageIndex, PageSize, out PageRecords, out PageSizes);
        }
        #endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 增加或减少ActiviPers预约人数
        /// </summary>
        public bool AddPers(int id, int num, bool bl)
        {
            // Both values are bound as parameters; only the direction of the change is chosen in
            // code.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
                    ,new SqlParameter("@num", SqlDbType.Int,4)          
			};
            parameters[0].Value = id;
            parameters[1].Value = num;

            string strSql = string.Empty;
            // When bl is true, ActiviPers rises by num; when it is false, ActiviPers falls by num.
            // The change is applied to the stored value in one statement, so the current count is
            // never read into memory.
            if (bl == true)
            {
                strSql = "update PelneLor_GroupBuy1 set ActiviPers=ActiviPers+@num where id=@id";
            }
            else
            {
                strSql = "update PelneLor_GroupBuy1 set ActiviPers=ActiviPers-@num where id=@id";
            }
            int n = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, parameters);
            // True means at least one row had the given id.
            if (n > 0) return true;
            return false;
        }

        /// <summary>
        /// 更新活动状态、2为未开始，3为进行中，4为已结束
        /// </summary>
        public bool UpdateState(String strWhere, bool bl, int type)
        {
            // Each type maps to one fixed transition, and 2, 3 and 4 are the only values handled.
            // Rows with StateStr 0 or below are never moved.
            string strSql = string.Empty;
            switch (type)
            {
                case 2:
                    // State 2 is given only to rows still in state 1 whose ActivityTime1 has not
                    // yet arrived.
                    strSql = "update PelneLor_GroupBuy1 set StateStr=2 where StateStr=1 and getdate()< ActivityTime1 ";
                    break;
                case 3:
                    // BETWEEN includes both ends. With ActivityTime1 10:00, ActivityTime2 18:00
                    // and getdate() 12:00, any row with a positive state becomes 3, even one
                    // already ended.
                    strSql = "update PelneLor_GroupBuy1 set StateStr=3 where StateStr>0 and getdate() between ActivityTime1 and ActivityTime2 ";
                    break;
                case 4:
                    // Any row with a positive state whose ActivityTime2 has passed becomes 4.
                    strSql = "update PelneLor_GroupBuy1 set StateStr=4 where StateStr>0 and getdate()>ActivityTime2 ";
                    break;
            }
            // The extra fragment is joined with "and", so it narrows the rows chosen by the time
            // condition instead of replacing it.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql += " and " + strWhere;
            }
            // No parameters are passed, and the method returns true when at least one row changed
            // state.
            int n = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])null);
            if (n > 0) return true;
            return false;
        }
        #endregion  ExtensionMethod
    }
}
