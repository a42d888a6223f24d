/*
 * Forwards OrderCard operations to one data-access object from the factory, and holds no other
 * state. Besides whole-model Create, Amend and Delect, it offers an Amend that sets two named
 * columns on the row with a given ID. It also offers column-value queries with one or two pairs,
 * QuickSearch, and GetListAbuth, which takes no arguments.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{

    #region IOrderCard
    //OrderCard
    public class OrderCard
    {
        /// <summary>
        /// The factory is called once per instance, when the field initializer runs.
        /// </summary>
        private PelneLor.IDAL.IOrderCard IPC = PelneLor.DALFactory.DataAccess.CreateOrderCard();

        /// <summary>
        /// 创建。成功返回。1 不成功返回 0
        /// </summary>
        public int Create(PelneLor.Model.OrderCard OC)
        {
            return IPC.Create(OC);
        }
        /// <summary>
        /// 修改。成功返回。1 不成功返回 0
        /// </summary>
        public int Amend(PelneLor.Model.OrderCard OC)
        {
            return IPC.Amend(OC);
        }
        public int Amend(string columnName, object value, string columnName1, object value1, int ID)
        {
            // The two column-value pairs come first and the row ID comes last, in the order the
            // data-layer call takes them.
            return IPC.Amend(columnName, value, columnName1, value1, ID);
        }
        /// <summary>
        /// 彻底删除。成功返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.OrderCard OC)
        {
            return IPC.Delete(OC);
        }

        #region 查询
        /// <summary>
        /// 查询所有
        /// </summary>
        public List<PelneLor.Model.OrderCard> GetAll()
        {
            return IPC.GetAll();
        }
        /// <summary>
        /// 自定义条件查询
        /// </summary>
        public List<PelneLor.Model.OrderCard> GetListByColumn(string columnName, object value)
        {
            return IPC.GetListByColumn(columnName, value);
        }
        public List<PelneLor.Model.OrderCard> GetListByColumn(string columnName, object value, string columnName1, object value1)
        {
            return IPC.GetListByColumn(columnName, value, columnName1, value1);
        }
        /// <summary>
        /// TogetId
        /// </summary>
        public List<PelneLor.Model.OrderCard> GetId(int id)
        {
            // Returns a list for the given id, not a single model.
            return IPC.GetId(id);
        }
        #endregion

        #region 根据表里面的某个字段模糊查询
        /// <summary>
        ///  根据表里面的某个字段模糊查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public List<PelneLor.Model.OrderCard> QuickSearch(string columnName, string searchKey)
        {
            return IPC.QuickSearch(columnName, searchKey);
        }
        #endregion


        /// <summary>
        /// 结算
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.OrderCard> GetListAbuth()
        {
            // Takes no filter, so the caller cannot narrow what comes back.
            return IPC.GetListAbuth();
        }
    }
    #endregion
}
