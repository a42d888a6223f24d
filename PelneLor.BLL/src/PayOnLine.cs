using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// PayOnLine
	/// </summary>
	public class PayOnLine
	{
		/// <summary>
		/// One data-access object per instance; all methods forward to it.
		/// </summary>
		private readonly PelneLor.IDAL.IPayOnLine dal=PelneLor.DALFactory.DataAccess.CreatePayOnLine();
		public PayOnLine()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Pol_ID)
		{
			return dal.Exists(Pol_ID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.PayOnLine model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PayOnLine model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Pol_ID)
		{
			dal.Delete(Pol_ID);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PayOnLine GetModel(int Pol_ID)
		{			
			return dal.GetModel(Pol_ID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<PelneLor.Model.PayOnLine> GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<PelneLor.Model.PayOnLine> GetAllList()
		{
			return GetList("");
		}

	    #endregion  BasicMethod
	}
}
