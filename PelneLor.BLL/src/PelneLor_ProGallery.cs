using System.Data;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// PelneLor_ProGallery
	/// </summary>
	public class PelneLor_ProGallery
	{
		/// <summary>
		/// Gallery records; every method forwards to this data-access object.
		/// </summary>
		private readonly PelneLor.IDAL.IYXShop_ProGallery dal=PelneLor.DALFactory.DataAccess.CreatePelneLor_ProGallery();
		public PelneLor_ProGallery()
		{}
		#region  ExtensionMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.PelneLor_ProGallery model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PelneLor_ProGallery model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ProG_ID)
		{
			dal.Delete(ProG_ID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PelneLor_ProGallery GetModel(int ProG_ID)
		{			
			return dal.GetModel(ProG_ID);
		}

		/// <summary>
		/// 获得数据列表 
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList("");
		}

		#endregion  ExtensionMethod

        #region 动态写法

        /// <summary>
        /// 获取多张表的数据集
        /// </summary>
        /// <param name="Field">显示字段</param>
        /// <param name="Condition">查询条件</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页显示条数</param>
        /// <param name="RecordCount">返回记录总数</param>
        /// <param name="PageCount">返回总页数</param>
        /// <returns>DataTable数据集</returns> 
        public DataTable GetListByColumn(string Field, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return dal.GetListByColumn(Field, Condition, PageIndex, PageSize, out RecordCount, out PageCount);
        }
        #endregion
        /// <summary>
        /// 修改标题
        /// </summary>
        /// <param name="ProG_ID">ID</param>
        /// <param name="ProG_Title">标题</param>
        /// <returns></returns>
        public int Amend(int ProG_ID, string ProG_Title)
        {
            return dal.Amend(ProG_ID, ProG_Title);
        }

        
    }
}
