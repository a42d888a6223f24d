/*
 * Forwards list, paged-list, create, delete and amend calls for PelneLor_Health records to the
 * data-access object from DataAccess.CreatePelneLor_Health. Its results are returned unchanged.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// PelneLor_Health
	/// </summary>
	public class PelneLor_Health
	{
        PelneLor.IDAL.IYXShop_Health health = PelneLor.DALFactory.DataAccess.CreatePelneLor_Health();
		public PelneLor_Health()
		{}
		#region  ExtensionMethod

        public List<PelneLor.Model.PelneLor_Health> GetList()
        {
            return health.GetList();
        }

        public List<PelneLor.Model.PelneLor_Health> GetListByColumn(string columnName, object value)
        {
            return health.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// Applies the same column filter as the two-argument overload, but paged. RecordCount and
        /// PageCount are out values set by the data layer and returned as is.
        /// </summary>
        public List<PelneLor.Model.PelneLor_Health> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return health.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        public List<PelneLor.Model.PelneLor_Health> GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return health.GetPages(whereStr, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        public int Create(PelneLor.Model.PelneLor_Health mo)
        {
            return health.Create(mo);
        }

        public int Delete(PelneLor.Model.PelneLor_Health mo)
        {
            return health.Delete(mo);
        }

        public int Amend(PelneLor.Model.PelneLor_Health mo)
        {
            return health.Amend(mo);
        }

        /// <summary>
        /// Targets one column of one record by id, whereas Amend(mo) passes the whole model.
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            return health.Amend(id, columnName, value);
        }

		#endregion  ExtensionMethod
	}
}
