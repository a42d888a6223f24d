/*
 * Forwards BankAccount operations to the data-access object from the factory, and adds no checks
 * or state. Create, Amend and Delect return the data layer's int. The paged queries return one
 * page as a list and fill RecordCount and PageCount through out parameters. Two lookups turn a
 * user name or a type name into an int id.
 */
using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.BLL
{
    #region BankAccount
    /// <summary>
    /// 银行账户表
    /// </summary>
    public class BankAccount
    {
        /// <summary>
        /// Obtained once per instance of this class, when the field initializer runs at
        /// construction.
        /// </summary>
        private PelneLor.IDAL.IBankAccount IPC = PelneLor.DALFactory.DataAccess.CreateBankAccount();

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        public int Create(PelneLor.Model.BankAccount ba)
        {
            return IPC.Create(ba);
        }
        #endregion

        #region 修改
        public int Amend(PelneLor.Model.BankAccount ba)
        {
            return IPC.Amend(ba);
        }
        #endregion

        #region 删除
        public int Delect(int id)
        {
            return IPC.Delete(id);
        }
        #endregion

        #region 根据ID查询表
        public PelneLor.Model.BankAccount GetId(int id)
        {
            return IPC.GetId(id);
        }
        #endregion

        #region 查询所有
        public List<PelneLor.Model.BankAccount> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The data call assigns the out parameters, so they hold its totals as soon as this
            // returns. The caller chooses PageIndex and PageSize.
            return IPC.GetAll(PageIndex, PageSize, out RecordCount, out PageCount);
        }
        #endregion

        #region 自定义查询 分页
        /// <summary>
        /// 自定义查询 分页
        /// </summary>
        /// <param name="columnName">条件列名</param>
        /// <param name="value">条件</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">页面大小</param>
        /// <param name="RecordCount">总记录数</param>
        /// <param name="PageCount">页面总数</param>
        /// <returns></returns>
        public List<PelneLor.Model.BankAccount> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IPC.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
        }
        #endregion
        

        //搜索记录
        public List<PelneLor.Model.BankAccount> GetPages(int PageIndex, int PageSize, out int RecordCount, out int PageCount, string strWhere, string strOrder)
        {
            // Unlike GetListByColumn, the filter and sort order arrive as raw strings, and they
            // are passed on unchanged.
            return IPC.GetPages(PageIndex,PageSize, out RecordCount, out PageCount, strWhere, strOrder);
        }

        #region 通过用户姓名获取用户信息
        public int GetUserID(string userName)
        {
            return IPC.GetUserID(userName);
        }
        #endregion

        #region 通过账户类型名称获取类型ID
        public int GetTypeID(string typeName)
        {
            return IPC.GetTypeID(typeName);

        }
        #endregion
    }
    #endregion
}
