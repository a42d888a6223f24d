/*
 * Business-layer facade for auction price records, passing creation, edits, deletion, lookups,
 * paged listing and per-member statistics straight to a data-access object from the factory.
 * Nothing is validated or transformed here, so column names, values and paging numbers must
 * already suit the data layer. The paged methods report the total record and page counts through
 * out parameters, which the data layer fills in before returning.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// AuctionPrice 的摘要说明
    /// </summary>
    public class AuctionPrice
    {
        /// <summary>
        /// Not readonly, so code inside this class could replace it; each instance gets its own
        /// from the factory's CreateInfo call.
        /// </summary>
        private IAuctionPrice IAP = DataAccess.CreateInfo();
        #region InventoryList 竞拍价格
        public int Create(PelneLor.Model.AuctionPrice ap)
        {
            return IAP.Create(ap);
        }
        /// <summary>
        /// Updates the whole record; the overload below targets only one named column of the row
        /// with the given id.
        /// </summary>
        public int Amend(PelneLor.Model.AuctionPrice ap)
        {
            return IAP.Amend(ap);
        }
        public int Amend(int id, string columnName, object value)
        {
            return IAP.Amend(id, columnName, value);
        }
        public int Delete(int id)
        {
            return IAP.Delete(id);
        }
        public PelneLor.Model.AuctionPrice GetId(int uID)
        {
            return IAP.GetId(uID);
        }

        /// <summary>
        /// 获取所有竞拍列表
        /// </summary>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">每页显示数目</param>
        /// <param name="RecordCount">记录总数</param>
        /// <param name="PageCount">总页数</param>
        /// <returns>所有竞拍列表</returns>
        public List<PelneLor.Model.AuctionPrice> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Both out values come straight from the data layer, and this method sets neither of
            // them itself.
            return IAP.GetAll(PageIndex, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 通过某一条件获取竞拍信息分页列表
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <param name="PageIndex">页号</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="RecordCount">总记录数</param>
        /// <param name="PageCount">总页数</param>
        /// <returns>竞拍信息列表</returns>
        public List<PelneLor.Model.AuctionPrice> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IAP.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 统计某一会员的竞拍记录
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <returns>会员的竞拍记录数据表</returns>
        public DataTable Statistic(string columnName, object value)
        {
            return IAP.Statistic(columnName, value);
        }
        #endregion InventoryList 竞拍价格
    }
}
