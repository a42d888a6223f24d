/*
 * Reads and writes company-member rows in the PelneLor_CompanyMember table through SqlHelper,
 * running every statement as text against Configuration.ConnectionString. Create and the
 * whole-record Amend share ValueParas, which builds one parameter per model field and sends empty
 * strings and null numbers as DBNull. Queries start from SelectSequel, and are then either
 * narrowed by UpdateWhereSequel or filtered on a single named column. Returned rows become models
 * through LoadListFromDataTable or the model's LoadFromRow. Writes return the count from
 * ExecuteNonQuery, and list queries return an empty list rather than null when nothing matches.
 */
#region System Using
using System;
using System.Data.OleDb;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
#endregion

namespace PelneLor.SQLServerDAL
{
    [Serializable]
    public class ComMembers : DbBase, IComMembers
    {
        #region 添加方法
        //添加
        public int Create(PelneLor.Model.ComMembers cm)
        {
            string sql = "Insert into [PelneLor_CompanyMember](";
            sql += "[UID],[ComName], [CharterPic], [ComType],[AdmissionNumber],[CorporationPic],[CertificateOrgan],[IDCard],[TaxNo],[ComAddress],[ComPost],[ComPrincipal],[ComTel],[ComFax],[ComEmail],[ComWebsite],[ComIntegral],[MoneyBalance],[ConsumeMoney],[Province])";
            sql += "Values(";
            sql += "@UID,@ComName, @CharterPic, @ComType,@AdmissionNumber,@CorporationPic,@CertificateOrgan,@IDCard,@TaxNo,@ComAddress,@ComPost,@ComPrincipal,@ComTel,@ComFax,@ComEmail,@ComWebsite,@ComIntegral,@MoneyBalance,@ConsumeMoney,@Province)";
            // ValueParas also supplies @UID, so the inserted UID comes from the model, not from
            // the database. The cast holds because ValueParas builds a SqlParameter array.
            SqlParameter[] paras = (SqlParameter[])ValueParas(cm);
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,sql,paras);
        }
        #endregion

        #region 删除方法
        //删除
        public int Delete(int id)
        {
            string commandText=string.Empty;
            // Removes every row whose UID matches. ExecuteNonQuery then reports 0 when no row
            // does.
            commandText="Delete From [PelneLor_CompanyMember] where UID=@UID";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@UID", id) };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, commandText, paras);
        }
        #endregion

        #region 修改方法
        //修改
        public int Amend(PelneLor.Model.ComMembers cm)
        {
            string sql = "Update [PelneLor_CompanyMember] set ";
            // Every column except UID is overwritten, so fields left empty or null in the model
            // become NULL in the stored row. UID only selects the row, through UpdateWhereSequel.
            sql += "[ComName] =@ComName ,[CharterPic] =@CharterPic ,[ComType] =@ComType ,[AdmissionNumber]=@AdmissionNumber ,[CorporationPic] =@CorporationPic ,[CertificateOrgan] =@CertificateOrgan ,[IDCard] =@IDCard,[TaxNo] =@TaxNo,[ComAddress]=@ComAddress,[ComPost]=@ComPost,[ComPrincipal]=@ComPrincipal,[ComTel]=@ComTel,[ComFax]=@ComFax,[ComEmail]=@ComEmail,[ComWebsite]=@ComWebsite,[ComIntegral]=@ComIntegral,[MoneyBalance]=@MoneyBalance,[ConsumeMoney]=@ConsumeMoney,[Province]=@Province";
            sql += UpdateWhereSequel;
            SqlParameter[] paras = (SqlParameter[])ValueParas(cm);
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, paras);
        }
        //修改
        public int Amend(int uID, string columnName, object value)
        {
            PelneLor.Model.ComMembers cm = new PelneLor.Model.ComMembers();
            cm.UID = uID;
            string sql = "Update [PelneLor_CompanyMember] set ";
            // A column name cannot be passed as a parameter, so it is wrapped in brackets with any
            // ] doubled to keep it one identifier. A null name is treated as empty.
            sql=sql+"["+(columnName ?? string.Empty).Replace("]", "]]")+"] =@value ";
            sql += UpdateWhereSequel;
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value",value),new SqlParameter("@UID",uID) };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, paras);
        }
        #endregion

        #region 查询方法
        //查询单个
        public PelneLor.Model.ComMembers GetId(int uID)
        {
            PelneLor.Model.ComMembers cm = new PelneLor.Model.ComMembers();
            cm.UID = uID;
            // SelectSequel already ends with a space, so appending the Where text gives a
            // well-formed single-key query.
            string commandText = SelectSequel+UpdateWhereSequel;
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@UID", uID) };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, commandText, paras);
            // When no row matches, the caller gets a model holding only the requested UID instead
            // of null. A non-null result therefore does not prove the member exists.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return cm;
            }
            else
            {
                // Only the first row is loaded, and any further matching rows are ignored.
                cm.LoadFromRow(ds.Tables[0].Rows[0]);
                return cm;
            }
        }
        //查询所有
        public List<PelneLor.Model.ComMembers> GetAll()
        {
            // A fresh instance supplies the query, so a SelectSequel replaced through the setter
            // on this instance has no effect here.
            string commandText = new ComMembers().SelectSequel;
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, commandText).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.ComMembers> GetListByColumn(string columnName,Object value)
        {
            // For example, GetListByColumn("Province", v) runs SelectSequel followed by Where
            // [Province] =@Value, with v bound as @Value. A name such as a]b becomes [a]]b].
            string commandText = new ComMembers().SelectSequel +" Where ["+(columnName ?? string.Empty).Replace("]", "]]")+"] =@Value ";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, commandText, paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #region 数据实体
        //载入Model			
        protected List<PelneLor.Model.ComMembers> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.ComMembers> list = new List<PelneLor.Model.ComMembers>();
            // Rows are taken in the view's order and each is turned into a model by the model's
            // row constructor. An empty view yields an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
                list.Add(new PelneLor.Model.ComMembers(dv[i].Row));
            return list;
        }

        #endregion

        #region 自定义方法
        //查所有表记录
        string selectSequel = string.Empty;
        /// <summary>
        /// The backing field is filled lazily, and string.Empty means "use the default column
        /// list". Setting the property to string.Empty therefore restores the default on the next
        /// read. The constant 1 PersistStatus column gives every loaded row that extra value.
        /// </summary>
        protected string SelectSequel
        {
            get 
            {
                if (selectSequel == string.Empty)
                    selectSequel = "Select\t[UID], [ComName], [CharterPic], [ComType],[AdmissionNumber],[CorporationPic],[CertificateOrgan],[IDCard],[TaxNo],[ComAddress],[ComPost],[ComPrincipal],[ComTel],[ComFax],[ComEmail],[ComWebsite],[ComIntegral],[MoneyBalance],[ConsumeMoney],[Province], 1 PersistStatus  From [PelneLor_CompanyMember] ";
                return selectSequel;
            }
            set 
            {
                selectSequel = value;
            }
        }
        //加载修改添加共用数据参数
        protected string UpdateWhereSequel
        {
            // The filter text expects an @UID parameter, which ValueParas and the single-column
            // Amend both provide.
            get { return " Where [UID] = @UID"; }
        }
        /// <summary>
        /// Empty strings are sent as DBNull, so the database stores NULL rather than ''. Nullable
        /// numeric fields likewise become NULL when they hold no value. The DbType assignments
        /// below address parameters by index, so adding or moving an entry in this array also means
        /// shifting those indexes.
        /// </summary>
        public IDbDataParameter[] ValueParas(PelneLor.Model.ComMembers cm)
        {
            SqlParameter[] para = new SqlParameter[] 
			{	
				new SqlParameter("@UID",cm.UID), 
				new SqlParameter("@ComName",cm.ComName==string.Empty?(object)DBNull.Value:cm.ComName),
                new SqlParameter("@CharterPic",cm.CharterPic==string.Empty?(object)DBNull.Value:cm.CharterPic),
                new SqlParameter("@ComType",cm.ComType),
				new SqlParameter("@AdmissionNumber",cm.AdmissionNumber==string.Empty?(object)DBNull.Value:cm.AdmissionNumber), 
				new SqlParameter("@CorporationPic",cm.CorporationPic==string.Empty?(object)DBNull.Value:cm.CorporationPic),
				new SqlParameter("@CertificateOrgan",cm.CertificateOrgan==string.Empty?(object)DBNull.Value:cm.CertificateOrgan),
				new SqlParameter("@IDCard",cm.IDCard==string.Empty?(object)DBNull.Value:cm.IDCard),
                new SqlParameter("@TaxNo",cm.TaxNo==string.Empty?(object)DBNull.Value:cm.TaxNo), 
				new SqlParameter("@ComAddress",cm.ComAddress==string.Empty?(object)DBNull.Value:cm.ComAddress), 
				new SqlParameter("@ComPost",cm.ComPost==string.Empty?(object)DBNull.Value:cm.ComPost),
                new SqlParameter("@ComPrincipal",cm.ComPrincipal==string.Empty?(object)DBNull.Value:cm.ComPrincipal), 
                new SqlParameter("@ComTel",cm.ComTel==string.Empty?(object)DBNull.Value:cm.ComTel),
				new SqlParameter("@ComFax",cm.ComFax==string.Empty?(object)DBNull.Value:cm.ComFax),
                new SqlParameter("@ComEmail",cm.ComEmail==string.Empty?(object)DBNull.Value:cm.ComEmail), 
				new SqlParameter("@ComWebsite",cm.ComWebsite==string.Empty?(object)DBNull.Value:cm.ComWebsite),
				new SqlParameter("@ComIntegral",cm.ComIntegral==null?(object)DBNull.Value:cm.ComIntegral),
                new SqlParameter("@MoneyBalance",cm.MoneyBalance==null?(object)DBNull.Value:cm.MoneyBalance),
				new SqlParameter("@ConsumeMoney",cm.ConsumeMoney==null?(object)DBNull.Value:cm.ConsumeMoney),
				new SqlParameter("@Province",cm.Province==string.Empty?(object)DBNull.Value:cm.Province)
			};
            // The indexes follow the array order: 0 is @UID, 3 is @ComType, 16 is @ComIntegral, 17
            // and 18 are the two money fields, and 19 is @Province. Everything else is a string.
            para[0].DbType = DbType.Int32;
            para[1].DbType = DbType.String;
            para[2].DbType = DbType.String;
            para[3].DbType = DbType.Int32;
            para[4].DbType = DbType.String;
            para[5].DbType = DbType.String;
            para[6].DbType = DbType.String;
            para[7].DbType = DbType.String;
            para[8].DbType = DbType.String; 
            para[9].DbType = DbType.String;
            para[10].DbType = DbType.String;
            para[11].DbType = DbType.String;
            para[12].DbType = DbType.String;
            para[13].DbType = DbType.String;
            para[14].DbType = DbType.String;
            para[15].DbType = DbType.String;
            para[16].DbType = DbType.Int32;
            para[17].DbType = DbType.Decimal;
            para[18].DbType = DbType.Decimal;
            para[19].DbType = DbType.String;
           return para;
        }
        public IDbDataParameter[] UpdateParas(PelneLor.Model.ComMembers cm)
        {
            SqlParameter[] Parameters = new SqlParameter[1] 
			{	
				new SqlParameter("@UID",cm.UID)
			};
            Parameters[0].DbType = DbType.Int32;
            return Parameters;
        }

        #endregion
 
        public ComMembers() { }
    }
}
