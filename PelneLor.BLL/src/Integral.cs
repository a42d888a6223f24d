/*
 * Forwards Integral operations to one data-access object from the factory, with no checks in
 * between. There are three kinds of query: GetListByColumn with one column-value pair,
 * GetListByColumn with two pairs, and QuickSearch with a column name and a string key.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
    #region Integral
    /// <summary>
    /// 积分表
    /// </summary>
	public class Integral 
	{
        /// <summary>
        /// Obtained once per instance at construction.
        /// </summary>
        private PelneLor.IDAL.IIntegral CO = PelneLor.DALFactory.DataAccess.CreateIntegral();


        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
		public int Create(PelneLor.Model.Integral mi)
		{
            return CO.Create(mi);
		} 
        #endregion

        #region 修改
        public int Amend(PelneLor.Model.Integral mi)
        {
            return CO.Amend(mi);
        }
        public int Amend(int id, string columnName, object value)
        {
            // Sets one named column on the row with this id instead of saving a whole model.
            return CO.Amend(id, columnName, value);
        }
        #endregion

        #region 删除
        public int Delect(PelneLor.Model.Integral mi)
        {
            return CO.Delete(mi);
        }
        #endregion

        #region 查询所有
        public List<PelneLor.Model.Integral> GetAll()
        {
            return CO.GetAll();
        }
        #endregion

        #region 自定义查询
        public List<PelneLor.Model.Integral> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
        public List<PelneLor.Model.Integral> GetListByColumn(string columnName, object value, string columnName1, object value1)
        {
            return CO.GetListByColumn(columnName, value, columnName1, value1);

        }

        public List<PelneLor.Model.Integral> QuickSearch(string columnName, string searchKey)
        {
            // searchKey is typed as string rather than object, and it is passed on unchanged.
            return CO.QuickSearch(columnName, searchKey);
        }
        #endregion
    }   
    #endregion
}
