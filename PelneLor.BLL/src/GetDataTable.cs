using System.Data;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// GetDataTable
	/// </summary>
	public class GetDataTable
	{
		/// <summary>
		/// Runs statements given as text through the data layer; this class adds no checks.
		/// </summary>
		private PelneLor.IDAL.IGetDataTable dal=PelneLor.DALFactory.DataAccess.CreateGetDataTable();
		public GetDataTable() {  }
		#region  ExtensionMethod

        /// <summary>
        /// 自由Sql查询取得数据
        /// </summary>
        /// <param name="sql">sql查询语句</param>
        /// <returns>返回dataset结果集</returns>
        public DataSet ExecSqlForDataSet(string sql)
        {
            return dal.ExecSqlForDataSet(sql);
        }

        /// <summary>
        /// 自由Sql执行删除/更新/添加
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool ExecSqlForNoResult(string sql)
        {
            return dal.ExecSqlForNoResult(sql);
        }

        /// <summary>
        /// 数据库恢复操作
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool ExecSqlForBKData(string url)
        {
            return dal.ExecSqlForBKData(url);
        }

        /// <summary>
        /// 数据库恢复操作；恢复分库分表的数据文件
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool ExecSqlForReBkData(string url)
        {
            return dal.ExecSqlForReBkData(url);
        }
		#endregion  ExtensionMethod
	}
}
