/*
 * Reads and writes rows of the PelneLor_OutOfStock table for the IYXShop_OutOfStock interface,
 * sending every statement through SqlHelper or DbHelper with Configuration.ConnectionString.
 * Create stores the submitted request fields, Amend later records how the request was handled, Del
 * removes rows by id, and GetModel and GetList read rows back as
 * PelneLor.Model.PelneLor_OutOfStock objects, singly or a page at a time. GetList relies on
 * LoadListFromDataTable to turn each paged row into a model through the model's DataRow
 * constructor. The class holds no state, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DALProfile;
using PelneLor.Model;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PelneLor_OutOfStock
	/// </summary>
	public class PelneLor_OutOfStock:IYXShop_OutOfStock
	{
		public PelneLor_OutOfStock()
		{}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Create(PelneLor.Model.PelneLor_OutOfStock model)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_OutOfStock(");
            // Only ten request columns are inserted; OOS_ID, Pro_ID, OOS_Addtime, OOS_NeedNum,
            // OOS_State and the handling columns are left for the database to fill.
            strSql.Append("OOS_ClassAndName,OOS_AddIP,OOS_Name,OOS_IsRegUser,OOS_Telephone,OOS_Mobile,OOS_QQ,OOS_Email,OOS_MSN,OOS_Content)");
            strSql.Append(" values (");
            strSql.Append("@OOS_ClassAndName,@OOS_AddIP,@OOS_Name,@OOS_IsRegUser,@OOS_Telephone,@OOS_Mobile,@OOS_QQ,@OOS_Email,@OOS_MSN,@OOS_Content)");
			SqlParameter[] parameters = {				
                    new SqlParameter("@OOS_ClassAndName", SqlDbType.NVarChar,3000),
                    new SqlParameter("@OOS_AddIP", SqlDbType.NVarChar,20),
                    new SqlParameter("@OOS_Name", SqlDbType.NVarChar,50),
                    new SqlParameter("@OOS_IsRegUser", SqlDbType.Int,4),
                    new SqlParameter("@OOS_Telephone", SqlDbType.NVarChar,20),
                    new SqlParameter("@OOS_Mobile", SqlDbType.NVarChar,50),
                    new SqlParameter("@OOS_QQ", SqlDbType.NVarChar,20),
                    new SqlParameter("@OOS_Email", SqlDbType.NVarChar,50),
                    new SqlParameter("@OOS_MSN", SqlDbType.NVarChar,50),
                    new SqlParameter("@OOS_Content", SqlDbType.Text)};
            // Values are assigned by array index, so their order must match the parameter
            // declarations above; OOS_Content is sent as SqlDbType.Text.
            parameters[0].Value = model.OOS_ClassAndName;
            parameters[1].Value = model.OOS_AddIP;
            parameters[2].Value = model.OOS_Name;
            parameters[3].Value = model.OOS_IsRegUser;
            parameters[4].Value = model.OOS_Telephone;
            parameters[5].Value = model.OOS_Mobile;
            parameters[6].Value = model.OOS_QQ;
            parameters[7].Value = model.OOS_Email;
            parameters[8].Value = model.OOS_MSN;
            parameters[9].Value = model.OOS_Content;

            try
            {
                // The affected-row count is ignored: any run that does not throw returns 1, and
                // exceptions go to the caller.
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(),parameters);
                return 1;
            }
            catch (Exception e)
            {
                throw e;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Amend(PelneLor.Model.PelneLor_OutOfStock model)
		{
			StringBuilder strSql=new StringBuilder();
            // Only the handling columns are written, matched by OOS_ID; the request details stored
            // by Create keep their values.
            strSql.Append("update PelneLor_OutOfStock set ");
            strSql.Append("OOS_IsDeal=@OOS_IsDeal,");
            strSql.Append("OOS_DealTime=@OOS_DealTime,");
            strSql.Append("OOS_DealRemark=@OOS_DealRemark");
            strSql.Append(" where OOS_ID=@OOS_ID ");
            SqlParameter[] parameters = {					
					new SqlParameter("@OOS_State", SqlDbType.Int,4),
                    new SqlParameter("@OOS_IsDeal", SqlDbType.Int,4),
                    new SqlParameter("@OOS_DealTime", SqlDbType.DateTime),
                    new SqlParameter("@OOS_DealRemark", SqlDbType.NVarChar,1000),
                    new SqlParameter("@OOS_ID", SqlDbType.Int,4)};

            parameters[0].Value = model.OOS_State;
            parameters[1].Value = model.OOS_IsDeal;
            parameters[2].Value = model.OOS_DealTime;
            parameters[3].Value = model.OOS_DealRemark;
            parameters[4].Value = model.OOS_ID;

            // Nothing is returned, so a call whose OOS_ID matches no row finishes silently.
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public int Del(string OOS_ID)
		{			
            List<string> ids = new List<string>();
            // A null argument is treated as empty; each comma-separated part is trimmed and kept
            // only if it parses as an int, then written back in canonical form, e.g. " 3, 07,x"
            // becomes "3,7" and the statement ends in "in (3,7)".
            foreach (string part in (OOS_ID ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id)) ids.Add(id.ToString());
            }
			string strSql= "delete PelneLor_OutOfStock  where OOS_ID in (" + string.Join(",", ids) + ")";
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql );
                // Returns 1 whenever the delete runs without an exception, however many rows it
                // removed.
                return 1;
            }
            catch (Exception e)
            {
                throw e;
            }
		}
		/// <summary>
		/// Model转行
		/// </summary>
        public PelneLor.Model.PelneLor_OutOfStock GetModel(int OOS_ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select OOS_ID,Pro_ID,OOS_ClassAndName,OOS_Addtime,OOS_AddIP,OOS_Name,OOS_IsRegUser,OOS_Telephone,OOS_Mobile,OOS_QQ,OOS_Email,OOS_MSN,OOS_NeedNum,OOS_Content,OOS_State,OOS_IsDeal,OOS_DealTime,OOS_DealRemark from PelneLor_OutOfStock ");
            strSql.Append(" where OOS_ID=@OOS_ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@OOS_ID", SqlDbType.Int,4)			};
			parameters[0].Value = OOS_ID;


            PelneLor.Model.PelneLor_OutOfStock model = new PelneLor.Model.PelneLor_OutOfStock();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // A missing row yields null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // DBNull converts to an empty string, so each int or date column is parsed only
                // when non-empty and otherwise keeps whatever value the new model starts with;
                // string columns simply receive "" for NULL.
                if (ds.Tables[0].Rows[0]["OOS_ID"].ToString() != "")
                {
                    model.OOS_ID = int.Parse(ds.Tables[0].Rows[0]["OOS_ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Pro_ID"].ToString() != "")
                {
                    model.Pro_ID = int.Parse(ds.Tables[0].Rows[0]["Pro_ID"].ToString());
                }
                model.OOS_ClassAndName = ds.Tables[0].Rows[0]["OOS_ClassAndName"].ToString();
                if (ds.Tables[0].Rows[0]["OOS_Addtime"].ToString() != "")
                {
                    // The date goes through ToString and DateTime.Parse, both using the current
                    // culture, so both sides of the round trip use the same format.
                    model.OOS_Addtime = DateTime.Parse(ds.Tables[0].Rows[0]["OOS_Addtime"].ToString());
                }
                model.OOS_AddIP = ds.Tables[0].Rows[0]["OOS_AddIP"].ToString();
                model.OOS_Name = ds.Tables[0].Rows[0]["OOS_Name"].ToString();
                if (ds.Tables[0].Rows[0]["OOS_IsRegUser"].ToString() != "")
                {
                    model.OOS_IsRegUser = int.Parse(ds.Tables[0].Rows[0]["OOS_IsRegUser"].ToString());
                }
                model.OOS_Telephone = ds.Tables[0].Rows[0]["OOS_Telephone"].ToString();
                model.OOS_Mobile = ds.Tables[0].Rows[0]["OOS_Mobile"].ToString();
                model.OOS_QQ = ds.Tables[0].Rows[0]["OOS_QQ"].ToString();
                model.OOS_Email = ds.Tables[0].Rows[0]["OOS_Email"].ToString();
                model.OOS_MSN = ds.Tables[0].Rows[0]["OOS_MSN"].ToString();
                if (ds.Tables[0].Rows[0]["OOS_NeedNum"].ToString() != "")
                {
                    model.OOS_NeedNum = int.Parse(ds.Tables[0].Rows[0]["OOS_NeedNum"].ToString());
                }
                model.OOS_Content = ds.Tables[0].Rows[0]["OOS_Content"].ToString();
                if (ds.Tables[0].Rows[0]["OOS_State"].ToString() != "")
                {
                    model.OOS_State = int.Parse(ds.Tables[0].Rows[0]["OOS_State"].ToString());
                }
                if (ds.Tables[0].Rows[0]["OOS_IsDeal"].ToString() != "")
                {
                    model.OOS_IsDeal = int.Parse(ds.Tables[0].Rows[0]["OOS_IsDeal"].ToString());
                }
                if (ds.Tables[0].Rows[0]["OOS_DealTime"].ToString() != "")
                {
                    model.OOS_DealTime = DateTime.Parse(ds.Tables[0].Rows[0]["OOS_DealTime"].ToString());
                }
                model.OOS_DealRemark = ds.Tables[0].Rows[0]["OOS_DealRemark"].ToString();

                return model;
            }
            else
            {
                return null;
            }
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.PelneLor_OutOfStock> GetList(string strWhere,int PageIndex,int PageSize,out int RecordCount,out int PageCount)
		{
			// Every row also carries a constant column PersistStatus with the value 1 alongside
			// the eighteen listed columns.
			string columns="[OOS_ID],[Pro_ID],[OOS_ClassAndName],[OOS_Addtime],[OOS_AddIP],[OOS_Name],[OOS_IsRegUser],[OOS_Telephone],[OOS_Mobile],[OOS_QQ],[OOS_Email],[OOS_MSN],[OOS_NeedNum],[OOS_Content],[OOS_State],[OOS_IsDeal],[OOS_DealTime],[OOS_DealRemark], 1 PersistStatus";
			string tableName="PelneLor_OutOfStock ";
			// The filter is appended to the table name, relying on its trailing space, so
			// "OOS_IsDeal=0" gives "PelneLor_OutOfStock where OOS_IsDeal=0"; an empty or null
			// filter pages the whole table.
			if (!string.IsNullOrEmpty(strWhere))
				tableName += "where " + strWhere;
			string primaryKey="OOS_ID";
			string sortField="order by OOS_ID Desc";
            // Pages are sorted by descending OOS_ID, with OOS_ID as the key, and RecordCount and
            // PageCount are passed straight through as out arguments to ExecutePage, which must
            // assign them.
            DataTable dt = DbHelper.ExecutePage(columns, tableName, primaryKey, sortField, PageIndex, PageSize, out RecordCount, out PageCount, (System.Data.Common.DbParameter[])null);
            return LoadListFromDataTable(dt.DefaultView);
		}

        protected List<PelneLor.Model.PelneLor_OutOfStock> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.PelneLor_OutOfStock> mList = new List<PelneLor.Model.PelneLor_OutOfStock>();
            // Rows are converted in the view's order, which for a DefaultView with no sort set is
            // the table's row order, each by the model's DataRow constructor.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                mList.Add(new PelneLor.Model.PelneLor_OutOfStock(dv[i].Row));
            }
            return mList;
        }
    }
}
