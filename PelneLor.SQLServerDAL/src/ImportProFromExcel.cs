/*
 * Turns imported product records into inserts on the PelneLor_Product table. Add writes one
 * record, and AddList writes a whole list inside one transaction, so either every row is stored or
 * none is. Both methods use the same column list and get their values from GetParamters.
 * GetParamters turns one model into thirteen typed parameters, in the same order as the columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.Model;
using System.Text;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// The model type is the global-namespace ImportProFromExcel, not this class, which has the
    /// same name; the global:: prefix is what tells them apart.
    /// </summary>
    public class ImportProFromExcel : IImportProFromExcel
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(global::ImportProFromExcel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_Product(");
            // Values match columns by position: Pro_NO takes @ProNum, Pro_Stock takes @ProScalar,
            // Pro_Alarm takes @ProMinScalar, Pro_Description takes @ProSimpleInfo and Pro_Content
            // takes @ProInfo.
            strSql.Append("Pro_ID,ProP_ID,Pro_CID,Pro_Name,Pro_NO,Pro_ShopPrice,Pro_MarketPrice,Pro_Weight,ProU_ID,Pro_Stock,Pro_Alarm,Pro_Description,Pro_Content) values(");
            // Pro_ID is filled from @ProID and Pro_CID from @ProCID.
            strSql.Append("@ProID,@ProPID,@ProCID,@ProName,@ProNum,@ProShopPrice,@ProMarketPrice,@ProWeight,@ProUID,@ProScalar,@ProMinScalar,@ProSimpleInfo,@ProInfo");
            strSql.Append(");select @@identity");           

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), GetParamters(model));
        }       

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public int Update(global::ImportProFromExcel model)
        {
            return 0;
        }

        /// <summary>
        /// 得到命令参数数组
        /// </summary>
        public SqlParameter[] GetParamters(global::ImportProFromExcel model)
        {
            // Optional numbers with no value and empty strings become database NULL. A null string
            // is passed as is, since only string.Empty is tested.
            SqlParameter[] paras = {
                                        new SqlParameter("@ProID", model.ProID==string.Empty?(object)DBNull.Value:model.ProID),
                                        new SqlParameter("@ProPID",model.ProPID.HasValue?(object)model.ProPID:DBNull.Value),
                                        new SqlParameter("@ProCID", model.ProCID.HasValue?(object)model.ProCID:DBNull.Value),
                                        new SqlParameter("@ProName", model.ProName==string.Empty?(object)DBNull.Value:model.ProName),
										new SqlParameter("@ProNum", model.ProNum==string.Empty?(object)DBNull.Value:model.ProNum),
										new SqlParameter("@ProShopPrice", model.ProShopPrice.HasValue?(object)model.ProShopPrice:DBNull.Value),
										new SqlParameter("@ProMarketPrice", model.ProMarketPrice.HasValue?(object)model.ProMarketPrice:DBNull.Value),
										new SqlParameter("@ProWeight", model.ProWeight.HasValue?(object)model.ProWeight:DBNull.Value),
										new SqlParameter("@ProUID", model.ProUID.HasValue?(object)model.ProUID:DBNull.Value),
										new SqlParameter("@ProScalar", model.ProScalar.HasValue?(object)model.ProScalar:DBNull.Value),
										new SqlParameter("@ProMinScalar", model.ProMinScalar.HasValue?(object)model.ProMinScalar:DBNull.Value),
										new SqlParameter("@ProSimpleInfo", model.ProSimpleInfo==string.Empty?(object)DBNull.Value:model.ProSimpleInfo),
										new SqlParameter("@ProInfo", model.ProInfo==string.Empty?(object)DBNull.Value:model.ProInfo)};

            // The DbType settings rely on the array order above; keep the two in step.
            paras[0].DbType = DbType.String;
            // For a nullable number whose HasValue is false, the parameter still carries the type
            // set here even though its value is DBNull.
            paras[1].DbType = DbType.Int32;
            paras[2].DbType = DbType.Int32;
            paras[3].DbType = DbType.String;
            paras[4].DbType = DbType.String;
            // Indexes 5 to 7 (shop price, market price and weight) go as Decimal; indexes 9 and 10
            // (stock and alarm level) go as Int32.
            paras[5].DbType = DbType.Decimal;
            paras[6].DbType = DbType.Decimal;
            paras[7].DbType = DbType.Decimal;
            paras[8].DbType = DbType.Int32;
            paras[9].DbType = DbType.Int32;
            paras[10].DbType = DbType.Int32;
            paras[11].DbType = DbType.String;
            paras[12].DbType = DbType.String;

            return paras;
        }

        /// <summary>
        /// 按事务一次性增加多条数据
        /// </summary>
        public int AddList(List<global::ImportProFromExcel> list)
        {
            // The list count is the value returned. It is fixed here and never read back from the
            // database.
            int rowsAffected = list.Count;
            // An empty list returns 0 without opening a connection.
            if (rowsAffected == 0)
            {
                return rowsAffected;
            }
            else
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into PelneLor_Product(");
                strSql.Append("Pro_ID,ProP_ID,Pro_CID,Pro_Name,Pro_NO,Pro_ShopPrice,Pro_MarketPrice,Pro_Weight,ProU_ID,Pro_Stock,Pro_Alarm,Pro_Description,Pro_Content) values(");
                strSql.Append("@ProID,@ProPID,@ProCID,@ProName,@ProNum,@ProShopPrice,@ProMarketPrice,@ProWeight,@ProUID,@ProScalar,@ProMinScalar,@ProSimpleInfo,@ProInfo");
                // Unlike Add, no identity select is appended, because the result of each insert is
                // discarded.
                strSql.Append(")");                

                using (SqlConnection conn = new SqlConnection(Configuration.ConnectionString))
                {
                    try
                    {
                        // The connection must be open before BeginTransaction can be called on it.
                        conn.Open();
                        SqlCommand cmd=conn.CreateCommand();
                        SqlTransaction trans = conn.BeginTransaction();
                        // Rows are inserted in list order, and the first insert that throws ends
                        // the loop.
                        for (int i = 0; i < list.Count; i++)
                        {
                            // SQL text and parameters are rebuilt for each row; each insert is
                            // enlisted in trans, which supplies the connection.
                            SqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), GetParamters(list[i])); 
                        }
                        // If an insert throws, Commit is skipped and closing the connection rolls
                        // the open transaction back.
                        trans.Commit();
                    }
                    finally
                    {
                        // This runs on success and on failure alike; after a failure the exception
                        // still reaches the caller, so the final return is reached only after
                        // Commit.
                        conn.Close();
                        conn.Dispose();
                    }
                }
               
            }
            // For example, a list of three records returns 3 once all three inserts have
            // committed.
            return rowsAffected;
        }
    }
}
