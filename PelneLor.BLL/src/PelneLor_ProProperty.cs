/*
 * Handles product property records through an IYXShop_ProProperty from
 * DataAccess.CreateProProperty. Most methods hand their arguments to the data layer and return its
 * result, while GetAllList reuses this class's own GetList. Lookups by id or by class id return
 * lists rather than single models.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class PelneLor_ProProperty
    {
        /// <summary>
        /// This field is readonly and is assigned once per instance.
        /// </summary>
        private readonly IYXShop_ProProperty dal = DataAccess.CreateProProperty();
        public PelneLor_ProProperty()
        { }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.PelneLor_ProProperty model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_ProProperty model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ProP_ID)
        {

            dal.Delete(ProP_ID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<PelneLor.Model.PelneLor_ProProperty> GetModel(int ProP_ID)
        {

            // Returns a list, not a single model, so callers must handle zero or several entries
            // for one id.
            return dal.GetModel(ProP_ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_ProProperty> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Combines a single-column filter with paging. The index comes before the size, and
            // both out totals are set by the data layer before a normal return.
            return dal.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
        }
        public List<PelneLor.Model.PelneLor_ProProperty> GetModelByCache(int ProP_ID)
        {
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_ProProperty> GetList()
        {
            return dal.GetList();
        }




        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_ProProperty> GetAllList()
        {
            // Gives the same result as GetList, since it calls GetList with no changes.
            return GetList();
        }

        public List<PelneLor.Model.PelneLor_ProProperty> GetModelByClssID(string classID)
        {
            // Passes the class id as a string to GetModelByClssID and returns the list unchanged.
            return dal.GetModelByClssID(classID);

        }
    }
}
