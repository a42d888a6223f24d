/*
 * Reads and writes rows of the PelneLor_ShopType table through SqlHelper, and pages them through
 * DbHelper.ExecutePage, always using Configuration.ConnectionString. Every read starts from the
 * SelectSequel text, and the DataTable that comes back is turned into model objects by
 * LoadListFromDataTable. Writes take their parameters from ValueParas, which covers every column,
 * or from UpdateParas, which covers the key only. Statements aimed at one row append
 * UpdateWhereSequel, which matches on @STID, so any parameter set used with it must include @STID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.Model;
using PelneLor.DALProfile;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 店铺正式及体验打折规格DAL
    /// </summary>
    public class PelneLor_ShopType : DbBase, IYXShop_ShopType
    {
        #region CodeSmith.DAO.Generator.CSharp

        #region IYXShop_ShopType 成员




        public List<PelneLor.Model.PelneLor_ShopType> GetListByColumn(string columnName, object value)
        {
            // A fresh instance is used here, so the default SelectSequel text applies even if this
            // instance's SelectSequel was set. The column name is wrapped in brackets with each ]
            // doubled so it stays one identifier: "a]b" becomes [a]]b]. The value itself goes in
            // as @Value.
            string strSql = new PelneLor_ShopType().SelectSequel + " Where [" + columnName.Replace("]", "]]") + "] =@Value ";

            SqlParameter[] parms;

            parms = new SqlParameter[] { new SqlParameter("@Value", value) };

            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, parms).Tables[0];

            return LoadListFromDataTable(dt.DefaultView);
        }

        #endregion

        #region IYXShop_ShopType 成员


        public List<PelneLor.Model.PelneLor_ShopType> GetListByColumn()
        {
            string strSql = new PelneLor_ShopType().SelectSequel;
            // No filter is added and the parameter array is null, so every row of the table comes
            // back.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, null).Tables[0];

            return LoadListFromDataTable(dt.DefaultView);
        }

        #endregion

        #region IYXShop_ShopType 成员


        public List<PelneLor.Model.PelneLor_ShopType> GetAllq()
        {
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new PelneLor_ShopType().SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        #endregion

        #region private method
        protected List<PelneLor.Model.PelneLor_ShopType> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.PelneLor_ShopType> moList = new List<PelneLor.Model.PelneLor_ShopType>();

            // Walks the view in view order and passes each DataRowView's underlying Row to the
            // model's DataRow constructor; an empty view yields an empty list, never null.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                moList.Add(new PelneLor.Model.PelneLor_ShopType(dv[i].Row));
            }
            return moList;
        }

        #endregion private method

        #region IYXShop_ShopType 成员

        public int Create(PelneLor.Model.PelneLor_ShopType mo)
        {
            string sql = "Insert into [PelneLor_ShopType](";
            sql += "[STName], [STPrice], [ExpendDays], [ProCount],[Content],[Attribute],[ShopSpace],[Taxis])";
            sql += "Values(@STName,@STPrice,@ExpendDays,@ProCount,@Content,@Attribute,@ShopSpace,@Taxis)";

            // The same parameter array serves Create and Amend. The insert text does not reference
            // @STID; Amend's where clause does.
            SqlParameter[] parms = (SqlParameter[])ValueParas(mo);
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, parms);
        }

        public int Delete(PelneLor.Model.PelneLor_ShopType mo)
        {
            string sql = string.Empty;

            sql = "Delete From [PelneLor_ShopType]" + UpdateWhereSequel;
            // Only the @STID parameter from UpdateParas is sent, which is all the Where [STID] =
            // @STID clause needs.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(mo));
        }

        public int Amend(PelneLor.Model.PelneLor_ShopType mo)
        {
            string sql = "Update [PelneLor_ShopType] set ";
            sql += "[STName]=@STName, [STPrice]=@STPrice, ExpendDays=@ExpendDays, [ProCount]=@ProCount,[Content]=@Content, [Attribute]=@Attribute,ShopSpace=@ShopSpace,Taxis=@Taxis";
            sql += UpdateWhereSequel;

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(mo));
        }

        public int Amend(int id, string columnName, object value)
        {

            string sql = "Update [PelneLor_ShopType] set ";

            // Same bracket quoting as GetListByColumn. @STID is supplied from id alongside @Value,
            // so exactly one column of the matching row is changed.
            sql = sql + "[" + columnName.Replace("]", "]]") + "] =@Value";

            sql += UpdateWhereSequel;

            SqlParameter[] parms;

            parms = new SqlParameter[] { new SqlParameter("@Value", value), new SqlParameter("@STID", id) };

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, parms);
        }

        #endregion

        #region IYXShop_ShopType 成员


        public List<PelneLor.Model.PelneLor_ShopType> GetPages(int pageIndex, int pageSize, out int Recordes, out int PageCount)
        {
            // The constant column 1 PersistStatus is added to each row, matching what SelectSequel
            // returns, so paged rows reach the model constructor in the same shape as other reads.
            string termsField = "*, 1 PersistStatus ";
            string termsFrom = "PelneLor_ShopType";
            string termsPK = "STID";
            // Despite the name, this is an ORDER BY clause. Recordes and PageCount are filled by
            // DbHelper.ExecutePage.
            string termsWhere = "order by STID,Taxis Desc";
            DataTable dt = DbHelper.ExecutePage(termsField, termsFrom, termsPK, termsWhere, pageIndex, pageSize, out Recordes, out PageCount);
            return LoadListFromDataTable(dt.DefaultView);
        }

        #endregion

        #endregion CodeSmith.DAO.Generator.CSharp

        #region Property

        /// <summary>
        /// 修改语句
        /// </summary>
        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [STID] = @STID";
            }
        }

        /// <summary>
        /// 所带的数据库列种类
        /// </summary>
        private string selectSequel = string.Empty;

        /// <summary>
        /// 所带的数据库列种类
        /// </summary>
        protected string SelectSequel
        {
            get
            {
                // The default text is filled in lazily on the first get while the field is still
                // empty; a value set through the setter is returned as it stands.
                if (selectSequel == string.Empty)
                    selectSequel = "Select	*,1 PersistStatus  From [PelneLor_ShopType] ";

                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }

        #endregion property

        #region IPersistent 成员

        public IDbDataParameter[] ValueParas(PelneLor.Model.PelneLor_ShopType mo)
        {
            SqlParameter[] parms ={
            
                new SqlParameter("@STID",mo.STID), 
                new SqlParameter("@STName",mo.STName==string.Empty?(object)DBNull.Value:mo.STName),  
                new SqlParameter("@STPrice",mo.STPrice), 
                new SqlParameter("@ExpendDays",mo.ExpendDays),
                new SqlParameter("@ProCount",mo.ProCount),
                new SqlParameter("@Content",mo.Content==string.Empty?(object)DBNull.Value:mo.Content),
                new SqlParameter("@Attribute",mo.Attribute==string.Empty?(object)DBNull.Value:mo.Attribute),
                new SqlParameter("@ShopSpace",mo.ShopSpace),
                new SqlParameter("@Taxis",mo.Taxis)
                
            };

            // These DbType assignments go by array position, so adding or reordering a parameter
            // above means updating every index here.
            parms[0].DbType = DbType.Int32;
            parms[1].DbType = DbType.String;
            parms[2].DbType = DbType.String;
            parms[3].DbType = DbType.Int32;
            parms[4].DbType = DbType.Int32;
            parms[5].DbType = DbType.String;
            parms[6].DbType = DbType.String;
            parms[7].DbType = DbType.Int32;
            parms[8].DbType = DbType.Int16;

            return parms;
        }

        public IDbDataParameter[] UpdateParas(PelneLor.Model.PelneLor_ShopType mo)
        {
            SqlParameter[] parms = { new SqlParameter("@STID", mo.STID) };

            parms[0].DbType = DbType.String;

            return parms;
        }

        #endregion
    }
}
