/*
 * Forwards member-account operations to an IMemberInfos from the DataAccess factory. These cover
 * lookup by user name, creation, several targeted edits, deletion, listing, keyword search and a
 * balance top-up. The model-based edits each call a separate data-layer method, so which update
 * runs depends on the method chosen, not on the model passed. The column-based overloads take
 * column names and values as separate arguments and pass them through unchanged.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;


namespace PelneLor.BLL
{
    public class MemberInfos
    {
        /// <summary>
        /// Instance field: the factory is called once for each MemberInfos object, and no member
        /// here reassigns it.
        /// </summary>
        private IMemberInfos CO = DataAccess.CreateMemberInfos();
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool userExist(string userName)
        {
            return CO.userExist(userName);
        }
        public int Create(PelneLor.Model.MemberInfo mo)
        {
            return CO.Create(mo);
        }
        public int Amend(PelneLor.Model.MemberInfo mo)//会员编辑
        {
            return CO.Amend(mo);
        }
        public int Amenddj(PelneLor.Model.MemberInfo mo)//编辑会员等级
        {
            return CO.Amenddj(mo);
        }
        //编辑会员名称
        public int Amendje(PelneLor.Model.MemberInfo mo)
        {
            return CO.Amendje(mo);
        }
        //修改会员密码
        public int Amendrq(PelneLor.Model.MemberInfo mo)
        {
            return CO.Amendrq(mo);
        }
        public int Amendhyz(PelneLor.Model.MemberInfo mo)//编辑会员状态
        {
            return CO.Amendhyz(mo);
        }
        /// <summary>
        /// 重置会员积分等级
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            // The Amend overloads differ by their first argument. An int id with one column-value
            // pair selects this form, while a string user name with two pairs selects the next.
            // For example, Amend(7, col, v) lands here and Amend(name, col, v, col1, v1) lands
            // below.
            return CO.Amend(id, columnName, value);
        }
        //编辑会员帐户资金
        public int Amend(string userName, string columnName, object value, string columnName1, object value1)
        {
            return CO.Amend(userName, columnName, value, columnName1, value1);
        }
        public int Delect(PelneLor.Model.MemberInfo mo)
        {
            return CO.Delete(mo);
        }
        public List<PelneLor.Model.MemberInfo> GetAll()
        {
            return CO.GetAll();
        }
        public List<PelneLor.Model.MemberInfo> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
        /// <summary>
        /// Note the trailing s. The four-argument GetListByColumn takes a string search key as its
        /// last argument, so a non-string fourth value compiles only with this method.
        /// </summary>
        public List<PelneLor.Model.MemberInfo> GetListByColumns(string columnName, object value, string columnName1, object value1)
        {
            return CO.GetListByColumns(columnName, value, columnName1, value1);
        }
        //取回userID
        public int getUserIDByName(string userName)
        {
            return CO.getUserIDByName(userName);
        }
        //根据userid加用户余额
        public int addUserMoney(int userID, decimal money)
        {
            // The decimal amount is passed exactly as given; this layer does not check its sign or
            // size.
            return CO.addUserMoney(userID, money);
        }

        /// <summary>
        /// 快速搜索
        /// </summary>
        public List<PelneLor.Model.MemberInfo> QuickSearch(string columnName, string searchKey)
        {
            // The column name and search key go to the data layer unchanged.
            return CO.QuickSearch(columnName, searchKey);
        }

        /// <summary>
        /// 按条件快速搜索
        /// </summary>
        public List<PelneLor.Model.MemberInfo> GetListByColumn(string columnName, object value, string columnName1, string searchKey)
        {
            return CO.GetListByColumn(columnName, value, columnName1, searchKey);
        }
    }
}
