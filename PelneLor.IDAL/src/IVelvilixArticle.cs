/*
 * Declares the article data layer as an abstract class rather than an interface, so
 * implementations derive from it and override each member. Adding and updating pass every article
 * field as a separate string, including hits, times and flags, so callers format those values
 * before the call. Reads return typed articles, a DataSet or DataTables, and the paged reads
 * report totals through out parameters.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// VelvilixArticle数据层接口（SQLServerDAL.VelvilixArticle实现）
    /// </summary>
    public abstract class IVelvilixArticle
    {
        public abstract int AddArticle(string _channelID, string _classID, string _title, string _subTitle, string _author, string _copyFrom, string _linkUrl, string _inputer, string _editor, string _keyWord, string _hits, string _articleInstr, string _createTime, string _updateTime, string _onTop, string _elite, string _content, string _isPic, string _isPageType, string _maxCharPerPage, string _stateNow, string _picPath, string _AreaStr);
        public abstract void Action_Article(string articleId, string action, string typeId);
        public abstract int Del_Article(string articleId);
        public abstract IList<PelneLor.Model.Velvilix_Article> GetInfos(int topItem, int classId, int WordCount, int channelId);
        public abstract Velvilix_Article GetSingleArticleInfo(string _articleID);
        /// <summary>
        /// Takes the same string arguments as AddArticle, in the same order, preceded by the
        /// article ID.
        /// </summary>
        public abstract int UpdateArticle(string _articleID, string _channelID, string _classID, string _title, string _subTitle, string _author, string _copyFrom, string _linkUrl, string _inputer, string _editor, string _keyWord, string _hits, string _articleInstr, string _createTime, string _updateTime, string _onTop, string _elite, string _content, string _isPic, string _isPageType, string _maxCharPerPage, string _stateNow, string _picPath, string _AreaStr);
        public abstract DataSet searchArticle(string classID, string keyWord, int searchType);
        /// <summary>
        /// Both paged reads take a single Conditions string and report total rows and pages through
        /// the out parameters.
        /// </summary>
        public abstract DataTable GetListByColumn(string Conditions, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        public abstract DataTable GetClassListByColumn(string Conditions, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        public abstract DataTable GetClassArticle(string Conditions);
        /// <summary>
        /// Takes a field name string and an object value for one article ID, and returns nothing.
        /// </summary>
        public abstract void Update(string articleId, string strname, object value);
    }
}
