/*
 * Exposes existence checks, add, update, delete, single-record reads and list reads for
 * InvoiceItem. Each one is delegated unchanged to the data-access object from
 * DataAccess.CreateInvoiceItem.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// InvoiceItem
	/// </summary>
	public class InvoiceItem
	{
		private readonly PelneLor.IDAL.IInvoiceItem dal=PelneLor.DALFactory.DataAccess.CreateInvoiceItem();
		public InvoiceItem()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			return dal.Exists(ID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.InvoiceItem model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.InvoiceItem model)
		{
			// Update returns nothing, so callers cannot learn from this layer whether a row was
			// changed.
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			dal.Delete(ID);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.InvoiceItem GetModel(int ID)
		{			
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<PelneLor.Model.InvoiceItem> GetList(string strWhere)
		{
            return dal.GetList(strWhere);
		}
        /// <summary>
        /// 根据字段获取数据集
        /// </summary>
        public List<PelneLor.Model.InvoiceItem> GetListByColumn(string columnName, object value)
        {
            return dal.GetListByColumn(columnName, value);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<PelneLor.Model.InvoiceItem> GetAllList()
		{
            // Goes through this class's GetList with an empty condition rather than calling the
            // data layer directly. As a result, GetAllList() becomes GetList("") and then
            // dal.GetList(""), so any change to GetList also changes this method.
            return GetList("");
		}

	    #endregion  BasicMethod
	}
}
