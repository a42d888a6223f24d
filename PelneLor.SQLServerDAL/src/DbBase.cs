/*
 * Creates SqlClient commands, connections, data adapters and parameters behind the IDbBase factory
 * methods. The constructor stores each new instance in DbHelper.Provider, replacing whatever was
 * there.
 */
using System.Data.SqlClient;
using System.Data.Common;
using PelneLor.DALProfile;

namespace PelneLor.SQLServerDAL
{
    public class DbBase:IDbBase
    {
        #region 构造函数
        public DbBase()
        {
            DbHelper.Provider = this;
        }
        #endregion
        #region IDbBase 成员

        /// <summary>
        /// These are explicit interface implementations, so callers can reach them only through an
        /// IDbBase reference.
        /// </summary>
        DbCommand IDbBase.CreateCommand()
        {
            return new SqlCommand();
        }

        DbConnection IDbBase.CreateConnection()
        {
            return new SqlConnection();
        }

        DbDataAdapter IDbBase.CreateDataAdapter()
        {
            return new SqlDataAdapter();
        }

        DbParameter IDbBase.CreateParameter()
        {
            return new SqlParameter();
        }

        #endregion
    }
}
