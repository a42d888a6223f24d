/*
 * Exposes article publishing, editing, deleting and querying by forwarding each call to an
 * IVelvilixArticle from the DataAccess factory and returning its result unchanged. Article fields
 * travel as strings in long positional lists. Queries take condition strings, and the paged reads
 * return totals through out parameters. Results come in several shapes: typed article models and
 * lists, DataSets and DataTables.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.DALFactory;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class VelvilixArticle
    {
        /// <summary>
        /// The field shares its name with the imported PelneLor.IDAL namespace. Inside this class,
        /// C# name lookup finds the field first, so IDAL.Method calls go to this object. The
        /// factory is called once per instance.
        /// </summary>
        private IVelvilixArticle IDAL = DataAccess.CreateVelvilixArticle();
        /// <summary>
        /// 发布文章
        /// </summary>
        public int AddArticle(string _channeID, string _classID, string _title, string _subTitle, string _author, string _copyFrom, string _linkUrl, string _inputer, string _editor, string _keyWord, string _hits, string _articleInstr, string _createTime, string _updateTime, string _onTop, string _elite, string _content, string _isPic, string _isPageType, string _maxCharPerPage, string _stateNow, string _picPath, string _AreaStr)
        {
            // Counts, flags and times all travel as strings in one positional list. Because they
            // share a type, a swapped argument still compiles, so keep the order identical to
            // IVelvilixArticle.AddArticle.
            return IDAL.AddArticle(_channeID, _classID, _title, _subTitle, _author, _copyFrom, _linkUrl, _inputer, _editor, _keyWord, _hits, _articleInstr, _createTime, _updateTime, _onTop, _elite, _content, _isPic, _isPageType, _maxCharPerPage, _stateNow, _picPath, _AreaStr);
        }
        public void Action_Article(string articleId, string action, string typeId)
        {
            // Forwards the id, action and type strings as given; this method returns nothing to
            // the caller.
            IDAL.Action_Article(articleId, action, typeId);
        }
        public int Del_Article(string articleId)
        {
            // The article id is a string here, matching GetSingleArticleInfo and Update.
            return IDAL.Del_Article(articleId);
        }
        public IList<Velvilix_Article> GetInfos(int topItem, int classId, int WordCount, int channelId)
        {
            // The arguments go in the order topItem, classId, WordCount, channelId. All four are
            // ints, so a swap between them still compiles.
            return IDAL.GetInfos(topItem, classId, WordCount, channelId);
        }
        /// <summary>
        /// 得到单条新闻实体
        /// </summary>
        public Velvilix_Article GetSingleArticleInfo(string _articleID)
        {
            return IDAL.GetSingleArticleInfo(_articleID);
        }
        /// <summary>
        /// 更新新闻
        /// </summary>
        public int UpdateArticle(string _articleID, string _channeID, string _classID, string _title, string _subTitle, string _author, string _copyFrom, string _linkUrl, string _inputer, string _editor, string _keyWord, string _hits, string _articleInstr, string _createTime, string _updateTime, string _onTop, string _elite, string _content, string _isPic, string _isPageType, string _maxCharPerPage, string _stateNow, string _picPath, string _AreaStr)
        {
            // Uses the same field order as AddArticle with the article id in front, and the data
            // layer receives them in exactly this order.
            return IDAL.UpdateArticle(_articleID, _channeID, _classID, _title, _subTitle, _author, _copyFrom, _linkUrl, _inputer, _editor, _keyWord, _hits, _articleInstr, _createTime, _updateTime, _onTop, _elite, _content, _isPic, _isPageType, _maxCharPerPage, _stateNow, _picPath, _AreaStr);
        }
        /// <summary>
        /// 搜索新闻
        /// </summary>
        public DataSet searchArticle(string classID, string keyWord, int searchType)
        {
            // searchType is passed through as an int, and the rows come back as a DataSet.
            return IDAL.searchArticle(classID, keyWord, searchType);
        }
        /// <summary>
        /// 获取新闻信息根据特定字段
        /// </summary>
        /// <param name="Conditions">例如：colName = 'ddd'</param>
        public DataTable GetListByColumn(string Conditions, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Conditions goes to the data layer as given. The page index comes before the size,
            // and both out totals are set before a normal return.
            return IDAL.GetListByColumn(Conditions, PageIndex, PageSize, out RecordCount, out PageCount);
        }
        /// <summary>
        /// 获取新闻分类的信息
        /// </summary>
        /// <param name="Conditions">例如：colName = 'ddd'</param>
        public DataTable GetClassListByColumn(string Conditions, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Has the same paging shape as GetListByColumn but reads class information.
            return IDAL.GetClassListByColumn(Conditions, PageIndex, PageSize, out RecordCount, out PageCount);
        }
        public DataTable GetClassArticle(string Conditions)
        {
            // This read is unpaged: the condition goes through unchanged and a DataTable comes
            // back.
            return IDAL.GetClassArticle(Conditions);
        }
        /// <summary>
        /// 对新闻表，根据特定字段进行修改
        /// </summary>
        public void Update(string articleId, string strname, object value)
        {
            // Edits one named column of one article. The value is typed object, so its type is not
            // checked here.
            IDAL.Update(articleId, strname, value);
        }


    }
}
