/*
 * Passes Backtradingpro records between callers and the data-access object from the factory, and
 * keeps no state besides that object. Each data method hands its arguments on unchanged. The
 * parameterless GetList reuses the filtered call with an empty condition string.
 */
using System.Collections.Generic;
using PelneLor.DALFactory;
using PelneLor.Model;
using PelneLor.IDAL;

namespace PelneLor.BLL
{
	public class Backtradingpro
	{
		/// <summary>
		/// The factory is called once per instance, when this field initializer runs before the
		/// empty constructor body.
		/// </summary>
		private readonly IBacktradingpro dal=DataAccess.CreateBacktradingpro();
        public Backtradingpro()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Create(PelneLor.Model.Backtradingpro model)
		{
			return dal.Create(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int btid)
		{
			
			// Delete and Update return nothing, so a caller cannot learn from them whether a row
			// changed.
			dal.Delete(btid);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.Backtradingpro> GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public List<PelneLor.Model.Backtradingpro> GetList()
        {
            return dal.GetList("");
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.Backtradingpro GetModel(int btid)
		{
			
			return dal.GetModel(btid);
		}	

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.Backtradingpro model)
		{
			dal.Update(model);
		}

        public int UpdateState(int value, int btid)
        {
            return dal.UpdateState(value, btid);
        }
 		#endregion  BasicMethod
	}
}
