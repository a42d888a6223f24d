/*
 * Forwards shop type operations to an IYXShop_ShopType from DataAccess.CreateShopType and returns
 * each result unchanged. Reads include a column filter, a no-argument list, GetAllq and a paged
 * list whose totals come back through out parameters.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    public class PelneLor_ShopType
    {
        /// <summary>
        /// This field is readonly and is assigned once per instance.
        /// </summary>
        private readonly IYXShop_ShopType sty=DataAccess.CreateShopType();
        public int Create(PelneLor.Model.PelneLor_ShopType mo)
        {
            return sty.Create(mo);
        }
        public int Amend(PelneLor.Model.PelneLor_ShopType mo)//编辑
        {
            return sty.Amend(mo);
        }
        /// <summary>
        /// An int first argument selects this single-column edit; passing a model selects the
        /// overload above.
        /// </summary>
        public int Amend(int id, string columnName, object value)//编辑
        {
            return sty.Amend(id, columnName, value);
        }

        public int Delete(PelneLor.Model.PelneLor_ShopType mo)
        {
            return sty.Delete(mo);
        }

        public List<PelneLor.Model.PelneLor_ShopType> GetListByColumn(string columnName, object value)
        {
            // The column name and value go through unchanged, with no checks here.
            return sty.GetListByColumn(columnName, value);
        }
        public List<PelneLor.Model.PelneLor_ShopType> GetListByColumn()
        {
            return sty.GetListByColumn();
        }
        public List<PelneLor.Model.PelneLor_ShopType> GetAllq()
        {
            return sty.GetAllq();
        }
        /// <summary>
        /// 分页功能
        /// </summary>
        /// <param name="pageIndex">第几行开始</param>
        /// <param name="pageSize">获取的条数</param>
        /// <param name="Recordes">总记录数</param>
        /// <param name="PageCount">总页数</param>
        public List<PelneLor.Model.PelneLor_ShopType> GetPages(int pageIndex, int pageSize, out int Recordes, out int PageCount)
        {
            // The page index comes before the size here, and both totals are assigned by the data
            // layer before a normal return.
            return sty.GetPages(pageIndex, pageSize, out Recordes, out PageCount);
        }
    }
}
