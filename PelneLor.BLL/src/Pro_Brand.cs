/*
 * Business-layer pass-through for product brands. It forwards create, update, delete, listing,
 * quick search, category lookups, product counts and level queries to one factory-created
 * data-access object. Each method returns the data layer's result unchanged, and filter strings,
 * column names and search keys are passed on without checks. One GetListByColumn overload matches
 * a single column; the other runs a paged query built from field, order and condition strings.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// Pro_Brand 的摘要说明
    /// </summary>
    public class Pro_Brand
    {
        /// <summary>
        /// Not readonly; created per instance by CreateProBrand.
        /// </summary>
        private IProBrand IPC = DataAccess.CreateProBrand();
        public int Create(PelneLor.Model.Pro_Brand Prb)
        {
            return IPC.Create(Prb);
        }
        public int Amend(PelneLor.Model.Pro_Brand Prb)
        {
            return IPC.Amend(Prb);
        }
        /// <summary>
        /// 修改品牌某一应用层字段的值
        /// </summary>
        /// <param name="id">记录ID值</param>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <returns>返回受影响行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            return IPC.Amend(id, columnName, value);
        }

        /// <summary>
        /// 获取某一条件的品牌对象的列表
        /// </summary>
        /// <returns>品牌对象列表</returns>
        public List<PelneLor.Model.Pro_Brand> GetList(string strWhere)
        {
            return IPC.GetList(strWhere);
        }

        /// <summary>
        /// Deletes by passing the whole model to the data layer's Delete.
        /// </summary>
        public int Delect(PelneLor.Model.Pro_Brand Prb)
        {
            return IPC.Delete(Prb);
        }
        /// <summary>
        /// 获取系统启用的所有品牌
        /// </summary>
        /// <returns>品牌对象列表</returns>
        public List<PelneLor.Model.Pro_Brand> GetAll()
        {
            return IPC.GetAll();
        }
        /// <summary>
        /// 获取对象属性列表
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Brand> GetListByColumn(string columnName, object value)
        {
            return IPC.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// Returns a list even though it takes a single id.
        /// </summary>
        public List<PelneLor.Model.Pro_Brand> GetId(int id)
        {
            return IPC.GetId(id);
        }
        /// <summary>
        /// 品牌名称快速搜，只需键入首字母，如键入dh 就可获得搭航
        /// </summary>
        /// <param name="columnName">字段名</param>
        /// <param name="searchKey">字段值</param>
        /// <returns>部分记录数组</returns>
        public List<PelneLor.Model.Pro_Brand> QuickSearch(string columnName, string searchKey)
        {
            return IPC.QuickSearch(columnName, searchKey);
        }
        /// <summary>
        /// 根据商品类别ID获取品牌对象的列表
        /// </summary>
        /// <param name="clssID"></param>
        /// <returns>品牌对象列表</returns>
        public List<PelneLor.Model.Pro_Brand> GetModelByClssID(string clssID)
        {
            // The category ID is taken as a string and forwarded as it is.
            return IPC.GetModelByClssID(clssID);
        }

        /// <summary>
        /// The count comes back from the data layer as a string, not a number.
        /// </summary>
        public string countHoldPro(int brandID)
        {
            return IPC.countHoldPro(brandID);
        }

        /// <summary>
        /// Arguments go in the order field list, order fields, condition, then paging; both out
        /// counts are set by the data layer.
        /// </summary>
        public List<PelneLor.Model.Pro_Brand> GetListByColumn(string Field, string OrdcerFields, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IPC.GetListByColumn(Field, OrdcerFields, Condition, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 获取商家品牌等级
        /// </summary>
        /// <param name="Brand_ID"></param>
        /// <returns></returns>
        public int brandLeavel(int Brand_ID)
        {
            // Returns the data layer's int level for the given brand.
            return IPC.brandLeavel(Brand_ID);
        }
    }
}
