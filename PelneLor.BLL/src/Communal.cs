/*
 * Exposes one batch-delete call that hands a table name, a field and a value string unchanged to a
 * factory-created data-access object.
 */
using PelneLor.IDAL;
using PelneLor.DALFactory;
using System.Data.SqlClient;

namespace PelneLor.BLL
{
    public class Communal
    {
        /// <summary>
        /// 批量删除
        /// </summary>
        public int BatchDelect(string TableName, string Field, string Str)
        {
            return BD.BatchDelete(TableName, Field, Str);
        }
        private PelneLor.IDAL.ICommunal BD = PelneLor.DALFactory.DataAccess.CreateCommunal();
    }
}
