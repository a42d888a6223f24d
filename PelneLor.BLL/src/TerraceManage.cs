using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// TerraceManage
	/// </summary>
	public class TerraceManage
	{
        /// <summary>
        /// Payment-method records; every method forwards to this data-access object.
        /// </summary>
        PelneLor.IDAL.ITerraceManage IPC = PelneLor.DALFactory.DataAccess.CreateTerraceManage();
		public TerraceManage()
		{}
		#region  ExtensionMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
		public int Create(PelneLor.Model.TerraceManage Proc)
		{
            return IPC.Create(Proc);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
		public int Amend(PelneLor.Model.TerraceManage Proc)
		{
            return IPC.Amend(Proc);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delect(int id)
		{
            return IPC.Delete(id);
		}

        /// <summary>
        /// 获取ID
        /// </summary>
        /// <param name="id"></param>
		/// <returns></returns>
		public PelneLor.Model.TerraceManage GetId(int id)
		{
            return IPC.GetId(id);
		}

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public List<PelneLor.Model.TerraceManage> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IPC.GetAll(PageIndex, PageSize, out RecordCount, out PageCount);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.TerraceManage> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
            return IPC.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
		}

        /// <summary>
        /// 后台管理分页
        /// </summary>
        public List<PelneLor.Model.TerraceManage> GetListwhere(string where, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IPC.GetListwhere(where, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 获取所有支付方式
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.TerraceManage> GetAllPutout()
        {
            return IPC.GetAllPutout();
        }

        /// <summary>
        /// 获取支持网上支付的支付方式
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.TerraceManage> getPayOnLine()
        {
            return IPC.getPayOnLine();
        }
		#endregion  ExtensionMethod
	}
}
