using System.Collections.Generic;
using PelneLor.DALFactory;
using PelneLor.IDAL;
using PelneLor.Model;


namespace PelneLor.BLL
{
    public class ShortcutNav
    {
        /// <summary>
        /// One data access object per instance, created by the factory.
        /// </summary>
        private IShortcutNav dal = DataAccess.CreateShortcutNav();

        /// <summary>
        /// Checks existence from a whole model rather than an id. Which fields count is decided in
        /// the data layer.
        /// </summary>
        public bool Exists(PelneLor.Model.ShortcutNav model)
        {
            return dal.Exists(model);
        }

        public int Add(PelneLor.Model.ShortcutNav model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            return dal.Delete(id);
        }
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<PelneLor.Model.ShortcutNav> GetList(int parID, bool bl)
        {
            return dal.GetList(parID, bl);
        }
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<PelneLor.Model.ShortcutNav> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.ShortcutNav GetModel(int id)
        {

            return dal.GetModel(id);
        }

        /// <summary>
        /// 更新列表排序
        /// </summary>
        public bool Update(string idList)
        {
            // idList travels as one string. This overload returns bool, while the model overload
            // returns an int.
            return dal.Update(idList);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public int Update(PelneLor.Model.ShortcutNav model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 获取分页数据
        /// </summary>
        public List<PelneLor.Model.ShortcutNav> GetPages(int pageIndex, int pageSize, out int pageRecords, out int pageCount, string whereStr)
        {
            // Page index comes before page size here, the reverse of PelneLor_GroupBuy1.GetPages.
            // The out values are always assigned on a normal return.
            return dal.GetPages(pageIndex, pageSize, out pageRecords, out pageCount,whereStr);
        }
    }
}
