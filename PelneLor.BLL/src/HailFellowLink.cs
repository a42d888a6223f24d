/*
 * Forwards HailFellowLink operations to one data-access object from the factory, with no added
 * logic. Deletion takes the whole model, not an id. The two GetListByColumn overloads filter on
 * one column-value pair or on two.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{ 	
	#region IHailFellowLink
	/// <summary> 
	/// PelneLor_HailFellowLink
	/// </summary>
    public class HailFellowLink
    {
        /// <summary>
        /// Created by the field initializer each time this class is constructed.
        /// </summary>
        private PelneLor.IDAL.IHailFellowLink CO = PelneLor.DALFactory.DataAccess.CreateHailFellowLink();

        /// <summary>
        /// 添加
        /// </summary>
        public int Create(PelneLor.Model.HailFellowLink mo)
        {
            return CO.Create(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(PelneLor.Model.HailFellowLink mo)
        {
            return CO.Amend(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            // Changes one named column of the row with this id instead of saving a whole model.
            return CO.Amend(id, columnName, value);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delect(PelneLor.Model.HailFellowLink mo)
        {
            return CO.Delete(mo);
        }
        /// <summary>
        /// 查询所有
        /// </summary>
        public List<PelneLor.Model.HailFellowLink> GetAll()
        {
            return CO.GetAll();
        }
        /// <summary>
        /// 公共查询类
        /// </summary>
        public List<PelneLor.Model.HailFellowLink> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
        /// <summary>
        /// 公共查询类
        /// </summary>
        public List<PelneLor.Model.HailFellowLink> GetListByColumn(string columnName, object value, string columnName1, object value1)
        {
            // Both column-value pairs are passed on in order, and the data layer decides how they
            // combine.
            return CO.GetListByColumn(columnName, value, columnName1, value1);
        }
    }
	#endregion
}
