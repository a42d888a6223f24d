/*
 * Passes friend records straight through to a data-access object that is created by
 * DALFactory.DataAccess.CreateFriend when each Friend instance is constructed. Every method
 * forwards its arguments unchanged and returns whatever that object returns. No checks and no
 * state of its own are added here.
 */
using System.Collections.Generic;

namespace PelneLor.BLL
{
    /// <summary>
    /// 好友
    /// </summary>
    public class Friend
    {
         /// <summary>
        /// 访问IFriend接口
        /// </summary>
        PelneLor.IDAL.IFriend CO = DALFactory.DataAccess.CreateFriend();

         /// <summary>
        /// 创建
        /// </summary>
        public int Create(PelneLor.Model.Friend mo)
        {
            return CO.Create(mo);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(PelneLor.Model.Friend mo)
        {
            return CO.Amend(mo);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            // Changes one column of the record with the given id. columnName and value are handed
            // on as they are, so the data layer decides which columns are accepted.
            return CO.Amend(id, columnName, value);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(string userName, string columnName, object value, string columnName1, object value1)
        {
            // Keys the change on userName instead of an id and passes two column/value pairs in a
            // single call.
            return CO.Amend(userName, columnName, value, columnName1, value1);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delect(PelneLor.Model.Friend mo)
        {
            // The business-layer name Delect maps to the data layer's Delete.
            return CO.Delete(mo);
        }
        public int Delectz(PelneLor.Model.Friend mo)
        {
            // Forwards to Deletez, a separate delete routine from Delete.
            return CO.Deletez(mo);
        }
        /// <summary>
        /// 获取全部
        /// </summary>
        public List<PelneLor.Model.Friend> GetAll()
        {
            return CO.GetAll();
        }

        /// <summary>
        /// 根据指定条件获取列表
        /// </summary>
        public List<PelneLor.Model.Friend> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
        public List<PelneLor.Model.Friend> GetListByColumnhya(string columnName, object value)
        {
            return CO.GetListByColumnhya(columnName, value);
        }
        public List<PelneLor.Model.Friend> GetListByColumnhy(string columnName, object value, string columnName1, object value1)
        {
            // Takes two column/value pairs, where GetListByColumn takes one.
            return CO.GetListByColumnhy(columnName,value,columnName1,value1);
        }
    }
}
