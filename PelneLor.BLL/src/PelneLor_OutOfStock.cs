/*
 * Forwards out-of-stock records to an IYXShop_OutOfStock from the DataAccess factory. This
 * includes a paged list that reports its totals through out parameters.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    public class PelneLor_OutOfStock
    {
        private readonly IYXShop_OutOfStock dal = DataAccess.CreatePelneLor_OutOfStock();

        public PelneLor_OutOfStock() { }

        public int Create(PelneLor.Model.PelneLor_OutOfStock model)
        {
            return dal.Create(model);
        }
        public void Amend(PelneLor.Model.PelneLor_OutOfStock model)
        {
            dal.Amend(model);
        }
        /// <summary>
        /// Takes the id as a string while GetModel takes an int, so callers holding an int id must
        /// convert it before deleting.
        /// </summary>
        public int Del(string OOS_ID)
        {
            return dal.Del(OOS_ID);
        }
       public PelneLor.Model.PelneLor_OutOfStock GetModel(int OOS_ID)
        {
            return dal.GetModel(OOS_ID);
        }
        /// <summary>
        /// The page index comes before the size, and the condition string is passed through
        /// unchanged.
        /// </summary>
        public List<PelneLor.Model.PelneLor_OutOfStock> GetList(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return dal.GetList(strWhere, PageIndex, PageSize, out RecordCount, out PageCount);
        }
    }
}
