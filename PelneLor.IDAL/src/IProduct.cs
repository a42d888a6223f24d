/*
 * Declares the product data-layer contract. It covers CRUD over Product, many plain and paged list
 * reads, and a large group of PelneLor_ methods whose parameters are display settings such as show
 * counts, title lengths, logos and ordering. Those methods return a string rather than data
 * objects. Every paged read reports totals through RecordCount and PageCount out parameters, and
 * several reads return a DataSet or DataTable instead of a typed list.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Product数据层接口（SQLServerDAL.Product实现）
    /// </summary>
    public interface IProduct
    {
        int Create(PelneLor.Model.Product Pro);
        int Delete(int id);
        /// <summary>
        /// Acts on many products in one call: their IDs arrive packed in a single string, and the
        /// int command selects what is done to them.
        /// </summary>
        int operatePro(string proIDList, int command);
        int Amend(PelneLor.Model.Product Pro);
        int Amend(int id, string columnName, object value);
        /// <summary>
        /// Adds a jiaOrjian string to the single-column amend; the overload above it has no such
        /// argument.
        /// </summary>
        int Amend(int id, string columnName, object value, string jiaOrjian);
        List<PelneLor.Model.Product> GetId(int id);
        List<PelneLor.Model.Product> GetAll();
        /// <summary>
        /// Filters by a column/value pair together with ProP_ID, Pro_CID and Brand_ID, all three
        /// passed as strings.
        /// </summary>
        List<PelneLor.Model.Product> GetList(string columnName, object value, string ProP_ID, string Pro_CID, string Brand_ID);
        List<PelneLor.Model.Product> GetListyz(string strWhere);
        List<PelneLor.Model.Product> GetListSort(string strWhere);
        List<PelneLor.Model.Product> getcolumn(string columnName, object value);
        List<PelneLor.Model.Product> PjList(string strWhere);
        List<PelneLor.Model.Product> GetSpeArea(string columnName, string Key, string Pro_Designation, int CID);
        /// <summary>
        /// Takes a row count plus column list, table name, where and order strings as separate
        /// arguments, and returns a DataSet.
        /// </summary>
        DataSet GetSearchKey(int num,string columnList, string tableName, string where, string order);
        /// <summary>
        /// Takes a count, a class ID string, a product ID and a condition string, and returns a
        /// DataSet.
        /// </summary>
        DataSet GetSameSaleTop(int Num,string classID,int proID,string condition);
        int getLastPro_ID();
        /// <summary>
        /// PelneLor_SearchProResulter below takes exactly the same eleven parameters in the same
        /// order, ending with the area string.
        /// </summary>
        string PelneLor_searchProResult(int letterShowNum, int picLetterShowNum, int picListShowNum, int userPriceListShow, int introShow, int introShowNum, int titleNum, int classShow, int brandShow, int stateShow, string area);
        string PelneLor_SearchProResulter(int letterShowNum, int picLetterShowNum, int picListShowNum, int userPriceListShow, int introShow, int introShowNum, int titleNum, int classShow, int brandShow, int stateShow, string area);
        /// <summary>
        /// This method and the next two take the same showNum, titleNum, titleLogo and order
        /// arguments and return a string.
        /// </summary>
        string PelneLor_firstClassHotPro(int showNum, int titleNum, string titleLogo, string order);
        string PelneLor_topCommandPro(int showNum, int titleNum, string titleLogo ,string order);
        string PelneLor_speciaPro(int showNum ,int titleNum, string titleLogo ,string order);
        string PelneLor_hotCommentPro(int showNum, int titleNum);
        /// <summary>
        /// Takes layout settings as ints, including column count and the showImg and
        /// showMarketPrice flags, plus logo and link-target strings.
        /// </summary>
        string PelneLor_proInfo(int proType, int showNum, int colNum, int titleNum, int showImg, int showMarketPrice, string titleLogo, string imgTarget, string titleTarget);
        string PelneLor_commentCount();
        string PelneLor_proRelationInfo(int infoType);
        /// <summary>
        /// This overload also takes a Pro_ID, while the one above takes only the info type.
        /// </summary>
        string PelneLor_proRelationInfo(int infoType,int Pro_ID);
        string PelneLor_hotBrand(int showNum, int titleNum);
        string PelneLor_hotTag(int showNum, int titleNum);
        void addHit(int Pro_ID);
        string PelneLor_commentOrder(int commentType, int showNum,int titleNum);
        PelneLor.Model.Product GetIdModel(int Pro_ID);
        /// <summary>
        /// The paged overloads that follow differ in filtering: none here, then one column/value
        /// pair, then a field list and condition, then a field list, ordering fields and condition.
        /// </summary>
        List<PelneLor.Model.Product> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<PelneLor.Model.Product> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<PelneLor.Model.Product> GetListByColumn(string Field, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<PelneLor.Model.Product> GetListByColumn(string Field, string OrdcerFields, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        string PelneLor_feedbackList();
        string PelneLor_proCommentInfo();
        /// <summary>
        /// Takes a start page, result count and per-page number, with order, display-mode, url and
        /// order-type strings, and returns a string.
        /// </summary>
        string PelneLor_SearchResultPager(int startPage, int searchResultCount, int perNum, string orderMode, string dispalyMode, string url,string orderType);
        string PelneLor_firstClassProShow(int firstClassNum, int letterProNum, string order);
        string PelneLor_proComapre(int showBrand, int showIntro, int showWeight);
        string PelneLor_proComment(int perPageNum);
        string PelneLor_proNewComment(int perPageNum, int commentType);
        string PelneLor_Comment(int Type, int showNum);
        /// <summary>
        /// Takes minNum and maxNum ints alongside index and show field names and where and order
        /// strings, and returns a DataTable.
        /// </summary>
        DataTable GetProductInfoBase(string indexField, string showField, int minNum, int maxNum, string whereStr, string orderStr);
        /// <summary>
        /// Unlike the typed paged reads, this returns a DataTable and takes the where and order
        /// strings after the out parameters.
        /// </summary>
        DataTable GetPages(string fldlist, string contentflds, int PageIndex, int PageSize, out int RecordCount, out int PageCount, string strWhere, string strOrder);
        string GetFormentStr(string strWhere);
        string GetIdListStr(string strWhere);
        /// <summary>
        /// Takes the table as a string argument beside the field, condition and order-by strings.
        /// It returns the page as a DataTable, with totals in the out parameters.
        /// </summary>
        DataTable SalesPromotion(string Field, string Condition, string Table, string OrderBy, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
    }
}
