/*
 * Forwards order invoice create, amend, delete and query calls to a data-access object built by
 * DALFactory.DataAccess.CreateOrderInvoice when each instance is created. No logic is added here,
 * so results, including int return codes and lists, come straight from that object.
 */
using System.Collections.Generic;

namespace PelneLor.BLL
{
    /// <summary>
    /// 订单发票
    /// </summary>
    public class OrderInvoice
    {
        private PelneLor.IDAL.IOrderInvoice OI = DALFactory.DataAccess.CreateOrderInvoice();

        /// <summary>
        /// 创建
        /// </summary>
        public int Create(PelneLor.Model.OrderInvoice oi)
        {
            return OI.Create(oi);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(PelneLor.Model.OrderInvoice oi)
        {
            return OI.Amend(oi);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delect(PelneLor.Model.OrderInvoice oi)
        {
            // The business-layer name Delect maps to the data layer's Delete.
            return OI.Delete(oi);
        }
        /// <summary>
        /// 获取全部
        /// </summary>
        public List<PelneLor.Model.OrderInvoice> GetAll()
        {
            return OI.GetAll();
        }

        /// <summary>
        /// 根据指定条件获取列表
        /// </summary>
        public List<PelneLor.Model.OrderInvoice> GetListByColumn(string columnName, object value)
        {
            return OI.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// 根据指定条件快速搜索
        /// </summary>
        public List<PelneLor.Model.OrderInvoice> QuickSearch(string columnName, string searchKey)
        {
            // Unlike GetListByColumn, which takes an object value, this takes a string searchKey.
            // The data layer decides how matches are made.
            return OI.QuickSearch(columnName, searchKey);
        }
    }
}
