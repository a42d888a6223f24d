/*
 * Maps order card records between Model.OrderCard objects and SQL Server through SqlHelper,
 * passing Configuration.ConnectionString on every call and keeping no state between calls. Create,
 * Delete and Amend run stored procedures with parameters built by CreateParas, DelPara and
 * UpdatePara. The two-column Amend and the one-column GetListByColumn instead build text commands
 * whose column names QuoteColumn wraps in brackets. Every read takes the first table of the
 * returned DataSet and hands its DefaultView to LoadListFromDataTable, which wraps each row in a
 * Model.OrderCard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PelneLor.DBUtility;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 视图 OrderCard的数据测访问操作（OrderCard的 增删改查）
    /// </summary>
    [Serializable]
    public class OrderCard : PelneLor.IDAL.IOrderCard
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="OC">订购卡的实体类</param>
        /// <returns>是否添加</returns>
        public int Create(Model.OrderCard OC)
        {

            // CreateParas declares IDbDataParameter[] but creates its array as SqlParameter[], so
            // this cast succeeds; creating that array as IDbDataParameter[] would make it throw
            // InvalidCastException.
            SqlParameter[] parameters =(SqlParameter[])CreateParas(OC);
            // The result is the first column of the first row PelneLor_OrderCardCreate returns,
            // converted to int; a null result becomes 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_OrderCardCreate",parameters));
             
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="oc">订购卡的实体类</param>
        /// <returns>是否删除</returns>
        public int Delete(Model.OrderCard oc)
        {
            // Only @OCW_ID from DelPara is sent, so every other field of oc is ignored; the result
            // is the first cell PelneLor_OrderCardDel returns, as int, and a null result gives 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_OrderCardDel", (SqlParameter[])DelPara(oc)));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="oc">订购卡的实体类</param>
        /// <returns>是否修改</returns>
        public int Amend(Model.OrderCard oc)
        {
            // Sends the fourteen UpdatePara parameters, keyed by @OCW_ID; create date, release
            // flag and appearance are not among them, so this overload never passes those fields
            // to PelneLor_OrderCardModify.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_OrderCardModify", (SqlParameter[])UpdatePara(oc)));
        }


        /// <summary>
        /// Sets two columns of the PelneLor_OrderCard row whose OCW_ID equals ID in a single
        /// UPDATE, with both values bound as parameters.
        /// </summary>
        public int Amend(string columnName, object value, string columnName1, object value1, int ID)
        {

            // Column names cannot be bound as parameters, so they are spliced into the text after
            // QuoteColumn brackets them; for example columnName "OCW_Unit" gives
            // "[OCW_Unit]=@Value".
            string strSql = "Update PelneLor_OrderCard set " + QuoteColumn(columnName) + "=@Value," + QuoteColumn(columnName1) + "=@Value1 where OCW_ID=@ID; select @@ROWCOUNT";
            SqlParameter[] parameter =
            { 
                new SqlParameter("@Value",value),
                new SqlParameter("@Value1",value1),
                new SqlParameter("@ID",ID)
            };
            // The statement selects @@ROWCOUNT after the UPDATE, so the result is the number of
            // rows changed.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, parameter));
        }
        /// <summary>
        /// 按照ID查询
        /// </summary>
        /// <param name="id">订购卡编号</param>
        /// <returns>订购卡的实体列表</returns>
        public List<Model.OrderCard> GetId(int id)
        {
            SqlParameter[] parameter = 
            { 
                new SqlParameter("@OCW_ID",id)
            };
            // Passes only @OCW_ID to PelneLor_getOrderCard, the procedure GetAll and QuickSearch
            // also call with other parameter sets; the list holds as many cards as the procedure
            // returns rows, possibly none.
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure,"PelneLor_getOrderCard", parameter).Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }

        /// <summary>
        /// 查询所有的数据
        /// </summary> 
        /// <returns></returns>
        public List<Model.OrderCard> GetAll()
        {
            // Calls PelneLor_getOrderCard with no parameters and converts every row of its first
            // result table.
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getOrderCard").Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }
        /// <summary>
        /// 按一个字段查询
        /// </summary>
        /// <param name="columnName">数据列名</param>
        /// <param name="value">查询值</param>
        /// <returns></returns>
        public List<Model.OrderCard> GetListByColumn(string columnName, object value)
        {
            // Besides every table column, each row gets a constant column PersistStatus with value
            // 1, which the Model.OrderCard row constructor receives with the rest of the row.
            string strSql = "Select * , 1 PersistStatus  From [PelneLor_OrderCard]  where " + QuoteColumn(columnName) + "=@Value";
            SqlParameter[] parameter =
            {
                new SqlParameter("@Value",value)
            };
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, parameter).Tables[0];
            return LoadListFromDataTable(dv.DefaultView);

        }
        /// <summary>
        ///  按二个字段查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <param name="columnName1"></param>
        /// <param name="value1"></param>
        /// <returns></returns>
        public List<Model.OrderCard> GetListByColumn(string columnName, object value, string columnName1, object value1)
        {
            // Unlike the one-column overload, the column names travel to
            // PelneLor_getOrderCardSearch as ordinary parameter values, so matching them to real
            // columns is left to that procedure.
            SqlParameter[] parameter = 
            {
                 new SqlParameter("@columnName",columnName) ,
                 new SqlParameter("@Value",value),
                  new SqlParameter("@columnName1",columnName1) ,
                 new SqlParameter("@Value1",value1)

            };
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure,"PelneLor_getOrderCardSearch", parameter).Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }
        /// <summary>
        /// 所有产品权卡
        /// </summary>
        /// <returns></returns>
        public List<Model.OrderCard> GetListAbuth()
        {
            // Runs PelneLor_getOrderCardSearch without the column and value parameters that the
            // four-argument GetListByColumn supplies.
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getOrderCardSearch").Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }
             
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="dv">数据视图</param>
        /// <returns>视图的对象列表</returns>
        protected List<Model.OrderCard> LoadListFromDataTable(DataView dv)
        {
            var serviceInvocieList = new List<Model.OrderCard>();
            // Walks the view from index 0 to Count - 1 in view order; an empty view yields an
            // empty list, not null.
            for (var i = 0; i <= dv.Count - 1; i++)
            {
                // Each DataRowView is unwrapped to its DataRow, and Model.OrderCard builds itself
                // from that row.
                serviceInvocieList.Add(new Model.OrderCard(dv[i].Row));
            }
            return serviceInvocieList;
        }
        /// <summary>
        /// 按一个字段模糊查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public List<Model.OrderCard> QuickSearch(string columnName, string searchKey)
        {
            // The key is upper-cased, then trimmed, so "  ab1 " reaches the procedure as "AB1"; a
            // null searchKey throws NullReferenceException here, before any database call.
            SqlParameter[] parameter =  
            {
                
                new SqlParameter("@columnName",columnName),
                new SqlParameter("@Key",searchKey.ToUpper().Trim())
            };
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure,"PelneLor_getOrderCard", parameter).Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }
        /// <summary>
        /// 添加时的数据库参数
        /// </summary>
        /// <param name="oc">订购卡的实体类</param>
        /// <returns>数据库参数</returns>
        public IDbDataParameter[] CreateParas(Model.OrderCard oc)
        {
            // String fields equal to string.Empty and other fields equal to null are sent as
            // DBNull, while OCW_WhetherSale and OCW_Appearance are passed as they are. The array
            // is created as SqlParameter[] so that callers can cast it back.
            IDbDataParameter[] parameters = new SqlParameter[]
            { 
                new SqlParameter("@OCW_UpdateDate",oc.OCW_UpdateDate==null ? (object)DBNull.Value:oc.OCW_UpdateDate),
                new SqlParameter("@OCW_Type",oc.OCW_Type==string.Empty ? (object)DBNull.Value:oc.OCW_Type),
                new SqlParameter("@OCW_CardNumber",oc.OCW_CardNumber==string.Empty ? (object)DBNull.Value:oc.OCW_CardNumber),
                new SqlParameter("@OCW_Password",oc.OCW_Password==string.Empty ? (object)DBNull.Value:oc.OCW_Password),
                new SqlParameter("@OCW_FaceValue",oc.OCW_FaceValue==null ? (object)DBNull.Value:oc.OCW_FaceValue),
                new SqlParameter("@OCW_Point",oc.OCW_Point==string.Empty ? (object)DBNull.Value:oc.OCW_Point),
                new SqlParameter("@OCW_ExpirationDate",oc.OCW_ExpirationDate==null ? (object)DBNull.Value:oc.OCW_ExpirationDate),
                new SqlParameter("@OCW_BusinessAgent",oc.OCW_BusinessAgent==string.Empty ? (object)DBNull.Value:oc.OCW_BusinessAgent),
                new SqlParameter("@OCW_CreateDate",oc.OCW_CreateDate==null ? (object)DBNull.Value:oc.OCW_CreateDate),
                new SqlParameter("@Pro_ID",oc.Pro_ID==null ? (object)DBNull.Value:oc.Pro_ID),
                new SqlParameter("@OCW_Price",oc.OCW_Price==null ? (object)DBNull.Value:oc.OCW_Price),
                new SqlParameter("@OCW_WhetherSale",oc.OCW_WhetherSale),
                new SqlParameter("@OCW_Unit",oc.OCW_Unit==string.Empty ? (object)DBNull.Value:oc.OCW_Unit),
                new SqlParameter("@OCW_WhetherRelease",oc.OCW_WhetherRelease==null ? (object)DBNull.Value:oc.OCW_WhetherRelease),
                new SqlParameter("@OCW_Appearance",oc.OCW_Appearance),
                new SqlParameter("@OCW_OCOrPro",oc.OCW_OCOrPro==null ? (object)DBNull.Value:oc.OCW_OCOrPro)
            };
            // DbType is assigned by array position and overrides the type SqlParameter inferred
            // from each value, so these sixteen lines must follow the initializer order: index 0
            // is @OCW_UpdateDate, 9 is @Pro_ID, 15 is @OCW_OCOrPro. Inserting or moving a
            // parameter without shifting these lines gives parameters the wrong types.
            parameters[0].DbType = DbType.DateTime;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.Decimal;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.DateTime;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.DateTime;
            parameters[9].DbType = DbType.Int32;
            parameters[10].DbType = DbType.Decimal;
            parameters[11].DbType = DbType.Int32;
            parameters[12].DbType = DbType.String;
            parameters[13].DbType = DbType.Int32;
            parameters[14].DbType = DbType.Int32;
            parameters[15].DbType = DbType.Int32;            
            return parameters;
        }
        /// <summary>
        /// 修改时的数据库参数
        /// </summary>
        /// <param name="oc">订购卡的实体类</param>
        /// <returns>数据库参数</returns>
         public IDbDataParameter[] UpdatePara(Model.OrderCard oc)
         {
             // Uses the same null and empty mapping as CreateParas, but puts @OCW_ID at index 12
             // and leaves out @OCW_CreateDate, @OCW_WhetherRelease and @OCW_Appearance, so every
             // index from 8 on differs from CreateParas.
             IDbDataParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@OCW_UpdateDate",oc.OCW_UpdateDate==null ? (object)DBNull.Value:oc.OCW_UpdateDate),
                new SqlParameter("@OCW_Type",oc.OCW_Type==string.Empty ? (object)DBNull.Value:oc.OCW_Type),
                new SqlParameter("@OCW_CardNumber",oc.OCW_CardNumber==string.Empty ? (object)DBNull.Value:oc.OCW_CardNumber),
                new SqlParameter("@OCW_Password",oc.OCW_Password==string.Empty ? (object)DBNull.Value:oc.OCW_Password),
                new SqlParameter("@OCW_FaceValue",oc.OCW_FaceValue==null ? (object)DBNull.Value:oc.OCW_FaceValue),
                new SqlParameter("@OCW_Point",oc.OCW_Point==string.Empty ? (object)DBNull.Value:oc.OCW_Point),
                new SqlParameter("@OCW_ExpirationDate",oc.OCW_ExpirationDate==null ? (object)DBNull.Value:oc.OCW_ExpirationDate),
                new SqlParameter("@OCW_BusinessAgent",oc.OCW_BusinessAgent==string.Empty ? (object)DBNull.Value:oc.OCW_BusinessAgent),
                new SqlParameter("@Pro_ID",oc.Pro_ID==null ? (object)DBNull.Value:oc.Pro_ID),
                new SqlParameter("@OCW_Price",oc.OCW_Price==null ? (object)DBNull.Value:oc.OCW_Price),
                new SqlParameter("@OCW_WhetherSale",oc.OCW_WhetherSale),
                new SqlParameter("@OCW_Unit",oc.OCW_Unit==string.Empty ? (object)DBNull.Value:oc.OCW_Unit),
                new SqlParameter("@OCW_ID",oc.OCW_ID),
                 new SqlParameter("@OCW_OCOrPro",oc.OCW_OCOrPro==null ? (object)DBNull.Value:oc.OCW_OCOrPro)
            };
             // Types again follow position: index 8 is @Pro_ID as Int32, 9 is @OCW_Price as
             // Decimal, and 12 and 13 are @OCW_ID and @OCW_OCOrPro as Int32; copying the
             // CreateParas lines here would mistype them.
             parameters[0].DbType = DbType.DateTime;
             parameters[1].DbType = DbType.String;
             parameters[2].DbType = DbType.String;
             parameters[3].DbType = DbType.String;
             parameters[4].DbType = DbType.Decimal;
             parameters[5].DbType = DbType.String;
             parameters[6].DbType = DbType.DateTime;
             parameters[7].DbType = DbType.String;
             parameters[8].DbType = DbType.Int32;
             parameters[9].DbType = DbType.Decimal;
             parameters[10].DbType = DbType.Int32;
             parameters[11].DbType = DbType.String;
             parameters[12].DbType = DbType.Int32;
             parameters[13].DbType = DbType.Int32;
            return parameters;
        }
         /// <summary>
         /// 删除时的数据库参数
         /// </summary>
         /// <param name="oc">订购卡的实体类</param>
         /// <returns>数据库参数</returns>
         
         public IDbDataParameter[] DelPara(Model.OrderCard oc)
         {
             // Deleting needs only the key, so just @OCW_ID is built and typed as Int32.
             IDbDataParameter[] parameter = new SqlParameter[]
            {
                
                new SqlParameter("@OCW_ID",oc.OCW_ID)
            };
             parameter[0].DbType = DbType.Int32;
             return parameter;
         }

         /// <summary>
         /// 列名加方括号
         /// </summary>
         /// <param name="columnName">数据列名</param>
         /// <returns>带方括号的列名</returns>
         private static string QuoteColumn(string columnName)
         {
             // A null name is returned unchanged instead of being bracketed.
             if (columnName == null)
             {
                 return columnName;
             }
             // Doubling each closing bracket keeps it inside the bracketed identifier; for example
             // a]b becomes [a]]b].
             return "[" + columnName.Replace("]", "]]") + "]";
         }
    }

}
