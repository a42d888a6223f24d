/*
 * Forwards Pro_Categories operations to one data-access object from the factory, and adds no logic
 * or state. A category can be changed as a whole model or one column at a time by id. It can be
 * removed as a model through Delect, or by id through Delete, which returns nothing. Reads give
 * model lists from several filters, and DataSets from getHoldBrand and PelneLor_getClassByIDList.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
    #region IProCategories
    /// <summary> 
    /// PelneLor_Categories
    /// </summary>
    public class Pro_Categories
    {
        /// <summary>
        /// Initialized by the field initializer once per instance.
        /// </summary>
        private PelneLor.IDAL.IProCategories IPC = PelneLor.DALFactory.DataAccess.CreateProCategories();

        //非查询
        /// <summary>
        /// 创建类别，成功返回: 1, 不成功返回0
        /// </summary>
        public int Create(PelneLor.Model.Pro_Categories Proc)
        {
            return IPC.Create(Proc);
        }
        /// <summary>
        /// 修改类别，成功返回:1,  不成功返回0
        /// </summary>
        public int Amend(PelneLor.Model.Pro_Categories Proc)
        {
            return IPC.Amend(Proc);
        }
        /// <summary>
        /// 修改类别，成功返回:1,  不成功返回0
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            return IPC.Amend(id, columnName, value);
        }
        /// <summary>
        /// 彻底删除，成功返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.Pro_Categories Proc)
        {
            // Returns the data layer's int. Delete(int) below reports no result, so use this form
            // when the caller needs one.
            return IPC.Delete(Proc);
        }
        //查询
        /// <summary>
        /// 查询所有类别
        /// </summary>
        public List<PelneLor.Model.Pro_Categories> GetAll()
        {
            return IPC.GetAll();
        }
        /// <summary>
        /// 查询产品下的所有类别
        /// </summary>
        public List<PelneLor.Model.Pro_Categories> GetAlla()
        {
            return IPC.GetAlla();
        }
        /// <summary>
        /// 按指定列的值查询类别
        /// </summary>
        public List<PelneLor.Model.Pro_Categories> GetListByColumn(string columnName, object value)
        {
            return IPC.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// 查询指定ID下的类型
        /// </summary>
        public List<PelneLor.Model.Pro_Categories> GetId(int id)
        {
            return IPC.GetId(id);
        }
        /// <summary>
        /// 根据条件查找,查询产品下的所有类别
        /// </summary>
        public List<PelneLor.Model.Pro_Categories> GetList(string strWhere)
        {
            return IPC.GetList(strWhere);
        }
        /// <summary>
        /// 根据条件查找,查询产品下的所有类别
        /// </summary>
        public List<PelneLor.Model.Pro_Categories> GetListgs(string strWhere,string top)
        {
            // top is passed as a string together with strWhere. GetListxp below takes its count as
            // an int and puts it first.
            return IPC.GetListgs(strWhere,top);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(int ID)
        {
              // Any value the data-layer Delete returns is not used, because this method returns
              // void.
              IPC.Delete(ID);
        }

        #region 根据表里面的某个字段模糊查询
        /// <summary>
        /// 根据表里面的某个字段模糊查询
        /// 参数一：列名
        /// 参数二：值 带%号
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Categories> QuickSearch(string columnName, string searchKey)
        {
            // Nothing here adds the % signs the summary mentions, so searchKey must already carry
            // them.
            return IPC.QuickSearch(columnName, searchKey);
        }
        #endregion
        /// <summary>
        /// 获取指定父节点下品牌列表
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public DataSet getHoldBrand(string classID)
        {
            // classID is a string, and the result is a DataSet rather than a model list.
            return IPC.getHoldBrand(classID);
        }
        /// <summary>
        /// 查询指定个数
        /// </summary>
        /// <param name="strtop">条数</param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Categories> GetListxp(int strtop, string strWhere)
        {
            return IPC.GetListxp(strtop, strWhere);
        }





        public DataSet PelneLor_getClassByIDList(string IDList)
        {
            // IDList is a single string that is passed on unchanged.
            return IPC.PelneLor_getClassByIDList(IDList);
        }

    }
    #endregion
}
