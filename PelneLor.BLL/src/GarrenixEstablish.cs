/*
 * Wraps a GarrenixEstablish data-access object from DataAccess.CreateGarrenixEstablish and exposes
 * writes, single-column updates, deletes, filtered lists and paged lists. Each method hands its
 * arguments straight to that object and returns its result, so this class adds no rules of its
 * own. Paging totals reach the caller through out parameters that the data layer fills.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// GarrenixEstablish
	/// </summary>
	public class GarrenixEstablish
	{
		/// <summary>
		/// Being readonly, the field is set only by this initializer, so all methods of one
		/// instance share the same data-access object for its whole life.
		/// </summary>
		private readonly PelneLor.IDAL.IGarrenixEstablish sp=PelneLor.DALFactory.DataAccess.CreateGarrenixEstablish();
		public GarrenixEstablish()
		{}
		#region  ExtensionMethod

		public int Create(PelneLor.Model.GarrenixEstablish mo)
		{
			return sp.Create(mo);
		}

		public int Amend(PelneLor.Model.GarrenixEstablish mo)
		{
			return sp.Amend(mo);
		}

        public int Amend(int id, string columnName, object value)
        {
            return sp.Amend(id, columnName, value);
        }

		/// <summary>
		/// Calls the data layer's Delete with the id as given and returns its count.
		/// </summary>
		public int Delect(int id)
		{
			return sp.Delete(id);
		}

		/// <summary>
		/// 获取全部
		/// </summary>
        /// <returns>GarrenixEstablish实体类</returns>
        public List<PelneLor.Model.GarrenixEstablish> GetAllq()
		{
            return sp.GetAllq();
		}


        public List<PelneLor.Model.GarrenixEstablish> GetListByColumn(string columnName, object value)
        {
            return sp.GetListByColumn(columnName, value);
        }


        public PelneLor.Model.GarrenixEstablish GetId(int uID)
        {
            return sp.GetId(uID);
        }

        public List<PelneLor.Model.GarrenixEstablish> GetListtj(string strWhere)
        {
            return sp.GetListtj(strWhere);
        }
        public List<PelneLor.Model.GarrenixEstablish> GetListqz(string strWhere)
        {
            return sp.GetListqz(strWhere);
        }
        public List<PelneLor.Model.GarrenixEstablish> GetListpx(string strWhere)
        {
            return sp.GetListpx(strWhere);
        }

        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.GarrenixEstablish> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // RecordCount and PageCount are out parameters, so C# requires the data layer to
            // assign both before returning. This method passes them back unchanged along with the
            // page of records.
            return sp.GetAll(PageIndex,PageSize,out RecordCount,out PageCount);
        }

        /// <summary>
        /// 分页方法
        /// </summary>
        /// <param name="Condition">查询条件</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="PageSize">每页显示记录条数</param>
        /// <param name="RecordCount">返回总记录数</param>
        /// <param name="PageCount">返回总页数</param>
        /// <returns>List</returns>
        public List<PelneLor.Model.GarrenixEstablish> GetListByColumnb(string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return sp.GetListByColumnb(Condition, PageIndex, PageSize, out RecordCount, out PageCount);
        }
		#endregion  ExtensionMethod
	}
}
