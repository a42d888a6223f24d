/*
 * Forwards PelneLor_LeaveWord operations to one data-access object from the factory, and keeps no
 * state besides it. Add returns an int, while Update and Delete return nothing, so only Add
 * reports a result. Reads come back as a DataSet, a paged DataTable, or model lists from GetAllq,
 * GetListtj, GetListtop and the paged GetListByColumn.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    /// <summary>
    /// 留言簿表
    /// </summary>
    public class PelneLor_LeaveWord
    {
        /// <summary>
        /// The field's interface and factory method have names that differ from this class, but
        /// this is the only data object the class calls.
        /// </summary>
        private readonly IYXShop_LeaveWord dal = DataAccess.CreateLeaveWord();
        public PelneLor_LeaveWord()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.PelneLor_LeaveWord model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_LeaveWord model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int LW_ID)
        {
            dal.Delete(LW_ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PelneLor_LeaveWord GetModel(int LW_ID)
        {
            return dal.GetModel(LW_ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Goes through this class's own GetList with an empty condition, instead of calling
            // the data layer directly.
            return GetList("");
        }

        public int Amend(int id, string columnName, object value)
        {
            return dal.Amend(id,columnName,value);
        }



        /// <summary>
        /// 分页查询
        /// </summary>
        public DataTable GetPages(int pageIndex, int pageSize, out int pageCount, out int pageRecords)
        {
            // The out parameters come in the order pageCount, then pageRecords, which is the
            // reverse of the RecordCount, PageCount order in GetListByColumn below.
            return dal.GetPages(pageIndex, pageSize, out pageCount, out pageRecords);
        }
        #endregion


        /// <summary>
        /// 获取留言表的ID，留言标题，留言者昵称，留言日期，读取情况
        /// </summary>
        public List<PelneLor.Model.PelneLor_LeaveWord> GetAllq()
        {
           return  dal.GetAllq();
        }
        /// <summary>
        /// 根据条件获取ID，留言标题，留言者昵称，留言日期，读取情况
        /// </summary>
        public List<PelneLor.Model.PelneLor_LeaveWord> GetListtj(string strWhere)
        {
            return dal.GetListtj(strWhere);
        }
        #region 根据条件读取前几条内容
        /// <summary>
        /// 根据条件读取前几条内容
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.PelneLor_LeaveWord> GetListtop(string strWhere,string top)
        {
            // top is a string, not an int, and it is passed on unchanged together with strWhere.
            return dal.GetListtop(strWhere, top);
        }
        #endregion
        #region 自定义查询
        public List<PelneLor.Model.PelneLor_LeaveWord> GetListByColumn(string Field, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Field and Condition are both strings here, and the totals come back through
            // RecordCount and PageCount.
            return dal.GetListByColumn(Field, Condition, PageIndex, PageSize, out RecordCount, out PageCount);
        }
        #endregion

    }
}
