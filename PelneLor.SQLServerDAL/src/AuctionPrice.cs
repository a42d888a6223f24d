/*
 * Reads and writes rows of the PelneLor_AuctionPrice table. Each method builds a SQL text and a
 * parameter array and runs them through SqlHelper, or through DbHelper.ExecutePage for paged
 * lists. ValueParas supplies the named values shared by Create and the full Amend.
 * UpdateWhereSequel supplies the [ID] = @ID filter that Delete, both Amend overloads and GetId
 * each bind with their own @ID parameter. Rows read come back as DataTables and become
 * Model.AuctionPrice objects through LoadListFromDataTable or LoadFromRow, and every fixed column
 * list adds a constant PersistStatus column of 1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.IDAL;
using System.Data.Sql;
using PelneLor.DALProfile;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// AuctionPrice data access class:AuctionPrice
    /// </summary>
    [Serializable]
    public class AuctionPrice : DbBase, IAuctionPrice
    {
        #region Create
        /// <summary>
        /// create AuctionPrice
        /// </summary>
        public int Create(Model.AuctionPrice ap)
        {
            // The trailing Select scope_IDENTITY() runs in the same batch, so the scalar returned
            // is the identity generated by this insert, converted to int. The @ID entry in the
            // parameter array is sent but not referenced by this statement.
            string sql = "Insert into [PelneLor_AuctionPrice](";
            sql += "[UserName], [OrderNo], [Pro_Id],[AuctionPrice],[Auctiondate],[BuyCount],[State])";
            sql += "Values(";
            sql += "@UserName, @OrderNo, @Pro_Id,@AuctionPrice,@Auctiondate,@BuyCount,@State) Select scope_IDENTITY() ";
            SqlParameter[] parameters = (SqlParameter[])ValueParas(ap);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }
        #endregion

        #region Delete
        /// <summary>
        /// delete AuctionPrice
        /// </summary>
        public int Delete(int id)
        {
            string sql = string.Empty;
            // Reuses the shared [ID] filter, so UpdateParas must bind @ID. The number returned is
            // whatever scalar comes back, converted with Convert.ToInt32, which maps null to 0.
            sql = "Delete From [PelneLor_AuctionPrice]" + UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(id)));
        }
        #endregion

        #region Amend
        /// <summary>
        /// amend AuctionPrice
        /// </summary>
        public int Amend(Model.AuctionPrice ap)
        {
            // Every column is overwritten from the model, so fields left at their defaults on ap
            // replace the stored values. ValueParas supplies all the named values plus @ID for the
            // filter.
            string sql = "Update [PelneLor_AuctionPrice] set  ";
            sql += "[UserName] =@UserName,[OrderNo] =@OrderNo ,[Pro_Id] =@Pro_Id ,[AuctionPrice]=@AuctionPrice ,[Auctiondate] =@Auctiondate ,[BuyCount] =@BuyCount ,[State] =@State";
            sql += UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(ap)));
        }

        /// <summary>
        /// amend the value of a important column not cared
        /// </summary>
        public int Amend(int uID, string columnName, object value)
        {
            Model.AuctionPrice ap = new Model.AuctionPrice();
            ap.ID = uID;
            string _sql = "Update [PelneLor_AuctionPrice] set ";
            // The column name is wrapped in brackets with each ] doubled, so a name such as a]b
            // becomes [a]]b] and stays one quoted identifier. A null name becomes the empty
            // identifier []. Only the value is bound as a parameter.
            _sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@value ";
            _sql += UpdateWhereSequel;
            // @ID matches the filter from UpdateWhereSequel, so only the row with that id is
            // changed.
            SqlParameter[] _Parameters = { 
                                      new SqlParameter("@Value", value),
                                      new SqlParameter("@ID", uID),
                                  };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, _sql, _Parameters));
        }

        #endregion

        #region GetId
        /// <summary>
        /// GetId Entity
        /// </summary>
        public Model.AuctionPrice GetId(int uID)
        {
            Model.AuctionPrice _mo = new Model.AuctionPrice();
            _mo.ID = uID;
            string _sql = this.SelectSequel + UpdateWhereSequel;
            SqlParameter[] _Parameters = { 
                                      new SqlParameter("@ID", uID),
                                  };

            DataSet _ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, _sql, _Parameters);
            // When no row matches, the caller still gets a model whose only set field is ID. For
            // example, GetId(5) with no such row returns an object with ID 5 and default values
            // elsewhere, never null.
            if (_ds.Tables[0].Rows.Count == 0)
            {
                return _mo;
            }
            else
            {
                _mo.LoadFromRow(_ds.Tables[0].Rows[0]);
                return _mo;
            }
        }
        #endregion

        #region Select Paging
        /// <summary>
        /// get all record by paging
        /// </summary>
        public List<Model.AuctionPrice> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The constant 1 PersistStatus column is added so that every row read carries
            // PersistStatus = 1 into the model.
            string Fields = "[ID],[UserName], [OrderNo], [Pro_Id],[AuctionPrice],[Auctiondate],[BuyCount],[State], 1 PersistStatus";
            string TableName = "PelneLor_AuctionPrice ";
            string PrimaryKey = "ID";
            // The Where argument carries only the ordering, highest ID first. ExecutePage fills
            // RecordCount and PageCount through the out parameters.
            string Where = "order by ID Desc";

            DataTable _dt = DbHelper.ExecutePage(Fields, TableName, PrimaryKey, Where, PageIndex, PageSize, out RecordCount, out PageCount);

            return LoadListFromDataTable(_dt.DefaultView);
        }

        /// <summary>
        /// get records by the value of condition column by paging
        /// </summary>
        public List<Model.AuctionPrice> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string Fields = "[ID],[UserName], [OrderNo], [Pro_Id],[AuctionPrice],[Auctiondate],[BuyCount],[State], 1 PersistStatus";
            // The filter travels inside the table-name argument, with the column name
            // bracket-quoted as in Amend. The value is bound as @Value in the parameter array
            // passed to ExecutePage.
            string TableName = "PelneLor_AuctionPrice " + "where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            string PrimaryKey = "ID";
            string Where = "order by ID Desc";
            SqlParameter[] _Parameters = { new SqlParameter("@Value", value) };

            DataTable _dt = DbHelper.ExecutePage(Fields, TableName, PrimaryKey, Where, PageIndex, PageSize, out RecordCount, out PageCount, _Parameters);

            return LoadListFromDataTable(_dt.DefaultView);
        }

        /// <summary>
        /// load a list from any dataview
        /// </summary>
        protected List<Model.AuctionPrice> LoadListFromDataTable(DataView dv)
        {
            List<Model.AuctionPrice> l = new List<Model.AuctionPrice>();
            // Walks the view in its own order, so rows keep the order the query returned; an empty
            // view gives an empty list.
            for (int idx = 0; idx <= dv.Count - 1; idx++)
            {
                l.Add(new Model.AuctionPrice(dv[idx].Row));
            }
            return l;
        }

        #endregion

        #region Statistic
        /// <summary>
        /// Returns the largest AuctionPrice and BuyCount among rows where the given column equals
        /// value. As an aggregate without GROUP BY it always yields exactly one row, with NULL
        /// maxima when nothing matches.
        /// </summary>
        public DataTable Statistic(string columnName, object value)
        {
            string _sql = this.GroupSequel + " where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            SqlParameter[] _Parameters = { new SqlParameter("@Value", value) };
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, _sql, _Parameters).Tables[0];
            return dv;
        }
        #endregion

        #region SQL
        /// <summary>
        /// for stat by group
        /// </summary>
        private string mGroupSequel = string.Empty;
        protected string GroupSequel
        {
            get
            {
                // The getter rebuilds this text on every read, so a value assigned through the
                // setter is replaced the next time GroupSequel is read.
                mGroupSequel = " Select ";
                mGroupSequel += " Max([AuctionPrice]) AuctionPrice,  ";
                mGroupSequel += " Max([BuyCount]) BuyCount,  ";
                mGroupSequel += " 1 PersistStatus From [PelneLor_AuctionPrice] ";
                return mGroupSequel;
            }
            set
            {
                mGroupSequel = value;
            }
        }
        /// <summary>
        /// the select statement
        /// </summary>
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Built on the first read and cached. Assigning an empty string through the setter
                // makes the next read rebuild the default text.
                if (selectSequel == string.Empty)
                    selectSequel = "Select	[ID], [UserName], [OrderNo], [Pro_Id],[AuctionPrice],[Auctiondate],[BuyCount],[State], 1 PersistStatus  From [PelneLor_AuctionPrice] ";
                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }

        /// <summary>
        /// the where statement when updating a record
        /// </summary>
        protected string UpdateWhereSequel
        {
            // Shared by Delete, both Amend overloads and GetId, so each of them must supply a
            // parameter named @ID.
            get { return " Where [ID] = @ID"; }
        }
        #endregion


        #region ValueParas
        /// <summary>
        /// parameter type array when updating
        /// </summary>
        public IDbDataParameter[] ValueParas(Model.AuctionPrice ap)
        {
            // Parameters are matched by name, so one array serves both the insert and the update.
            // Empty UserName and OrderNo strings are stored as NULL, and the other fields become
            // NULL when they are null.
            SqlParameter[] _Parameters = new SqlParameter[10];
            _Parameters[0] = new SqlParameter("@ID", ap.ID);
            _Parameters[1] = new SqlParameter("@UserName", ap.UserName == string.Empty ? (object)DBNull.Value : ap.UserName);
            _Parameters[2] = new SqlParameter("@OrderNo", ap.OrderNo == string.Empty ? (object)DBNull.Value : ap.OrderNo);
            _Parameters[3] = new SqlParameter("@Pro_Id", ap.Pro_Id == null ? (object)DBNull.Value : ap.Pro_Id);
            _Parameters[4] = new SqlParameter("@AuctionPrice", ap.AuctionPrices == null ? (object)DBNull.Value : ap.AuctionPrices);
            _Parameters[5] = new SqlParameter("@Auctiondate", ap.Auctiondate == null ? (object)DBNull.Value : ap.Auctiondate);
            _Parameters[6] = new SqlParameter("@BuyCount", ap.BuyCount == null ? (object)DBNull.Value : ap.BuyCount);
            _Parameters[7] = new SqlParameter("@State", ap.State == null ? (object)DBNull.Value : ap.State); ;
            // Setting DbType after construction fixes the SQL type instead of leaving it inferred
            // from the value; for example, AuctionPrices is always sent as Decimal.
            _Parameters[0].DbType = DbType.Int32;
            _Parameters[1].DbType = DbType.String;
            _Parameters[2].DbType = DbType.String;
            _Parameters[3].DbType = DbType.Int32;
            _Parameters[4].DbType = DbType.Decimal;
            _Parameters[5].DbType = DbType.DateTime;
            _Parameters[6].DbType = DbType.Int32;
            _Parameters[7].DbType = DbType.Int32;
            return _Parameters;
        }
        /// <summary>
        /// parameter type array when updating
        /// </summary>
        public IDbDataParameter[] UpdateParas(int id)
        {
            // Binds only @ID, which is all that UpdateWhereSequel needs for Delete.
            SqlParameter[] _Parameters = { new SqlParameter("@ID", id) };
            _Parameters[0].DbType = DbType.Int32;
            return _Parameters;
        }
        #endregion
    }
}
