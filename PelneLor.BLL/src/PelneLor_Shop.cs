using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// BLL层对应YXShop_Shop
    /// </summary>
    public class PelneLor_Shop
    {
        /// <summary>
        /// The shop data access is created once for each instance through the factory.
        /// </summary>
        private readonly IYXShop_Shop sp = DataAccess.CreateShop();
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="mo">model</param>
        /// <returns>受影响行数</returns>
        public int Create(PelneLor.Model.PelneLor_Shop mo)
        {
            return sp.Create(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mo">model</param>
        /// <returns>受影响行数</returns>
        public int Amend(PelneLor.Model.PelneLor_Shop mo)
        {
            return sp.Amend(mo);
        }
        /// <summary>
        /// 修改(单个字段)
        /// </summary>
        /// <param name="id">记录ID值</param>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <returns>受影响行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            // Updates one named column by record ID; the column is passed through unchecked.
            return sp.Amend(id, columnName, value);
        }
        /// <summary>
        /// Extra overload keyed by UID with a type argument; how type changes the update is set in
        /// the data layer.
        /// </summary>
        public int Amend(int UID, string columnName, object value,int type)
        {
            return sp.Amend(UID, columnName, value,type);
        }
        public int Delete(PelneLor.Model.PelneLor_Shop mo)
        {
            // Deletes by model, so the model must carry the key the data layer uses.
            return sp.Delete(mo);
        }
        
        /// <summary>
        /// 单字段查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.PelneLor_Shop> GetListByColumn(string columnName, object value)
        {
            // Unpaged, so every matching shop is returned at once.
            return sp.GetListByColumn(columnName, value);
        }
        /// <summary>
        /// 所有记录
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.PelneLor_Shop> GetList()
        {
            // Returns every shop without paging.
            return sp.GetList();
        }
        /// <summary>
        /// 单字段查询获取记录列表带分页
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <param name="PageIndex">页号</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="RecordCount">记录总数</param>
        /// <param name="PageCount">分页总数</param>
        /// <returns>列表</returns>
        public List<PelneLor.Model.PelneLor_Shop> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // PageIndex comes before PageSize here; the two counts are filled in by the data
            // layer.
            return sp.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 多条件搜索
        /// </summary>
        /// <param name="whereStr">条件</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">页记录数</param>
        /// <param name="RecordCount">总记录数</param>
        /// <param name="PageCount">返回总页数</param>
        /// <returns>返回模型列表</returns>
        public List<PelneLor.Model.PelneLor_Shop> GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // whereStr passes through as raw condition text; the page list comes back as models.
            return sp.GetPages(whereStr, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// Per its name this adds a usage-state filter; the exact rule is in the data layer.
        /// </summary>
        public List<PelneLor.Model.PelneLor_Shop> GetListByColumnByIsUse(string columnName, object value)
        {
            return sp.GetListByColumnByIsUse(columnName, value);
        }


        /// <summary>
        /// 分页获取商家列表
        /// </summary>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="RecordCount">总记录数</param>
        /// <param name="PageCount">分页总数</param>
        /// <returns>商家列表</returns>
        public DataSet GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount,string Order)
        {
            // The overload with an Order argument returns a DataSet instead of models.
            return sp.GetPages(whereStr, PageIndex, PageSize, out RecordCount, out PageCount,Order);
        }
        
        /// <summary>
        /// 促销商家
        /// </summary>
        /// <param name="Field">字段</param>
        /// <param name="Condition">条件</param>
        /// <param name="Table">表名</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="PageIndex">记录</param>
        /// <param name="PageSize">分页计数</param>
        /// <param name="RecordCount">返回记录</param>
        /// <param name="PageCount">分页总数</param>
        /// <returns></returns>
        public DataTable SalesPromotion(string Field, string Condition, string Table, string OrderBy, int PageIndex, int PageSize, out int RecordCount,out int PageCount)
        {
            // Table, fields, condition and order are all caller strings, so the caller builds the
            // whole query.
            return sp.SalesPromotion(Field, Condition, Table, OrderBy, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 商家搜索
        /// </summary>
        /// <param name="strWhere">搜索条进</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="RecordCount">总记录数</param>
        /// <param name="PageCount">分页总数</param>
        /// <returns>商家数据集</returns>
        public DataTable GetSearch(string strWhere, string OrderBy, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Returns a table; strWhere and OrderBy pass through unchanged.
            return sp.GetSearch(strWhere, OrderBy, PageIndex, PageSize, out RecordCount, out PageCount);
        }
    }
}
