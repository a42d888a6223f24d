/*
 * Stores, reads, searches and pages articles in the Velvilix_Article table and reads categories
 * from PelneLor_Class. Adding, updating, flagging and deleting go through stored procedures, with
 * each string argument converted to its SQL type before the call. List and single reads walk a
 * SqlDataReader into Velvilix_Article models, while search and paging build SQL text from caller
 * input and pass it to SqlHelper or DbHelper. Most methods catch every exception and return 0,
 * null, an empty model or nothing, so callers see failures only as those default results. Update
 * alone uses Configuration.ConnectionString; the other SqlHelper calls use
 * SqlHelper.ConnectionStringLocalTransaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.IDAL;
using PelneLor.DALProfile;
using System.Data.Common;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:VelvilixArticle
    /// </summary>
    [Serializable]
    public class VelvilixArticle : IVelvilixArticle
    {

        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <returns></returns>
        public override int AddArticle(string _channelID, string _classID, string _title, string _subTitle, string _author, string _copyFrom, string _linkUrl, string _inputer, string _editor, string _keyWord, string _hits, string _articleInstr, string _createTime, string _updateTime, string _onTop, string _elite, string _content, string _isPic, string _isPageType, string _maxCharPerPage, string _stateNow, string _picPath, string _AreaStr)
        {
            // Any failure, such as a string that does not convert to a number or date or an error
            // from the procedure, lands in the catch and returns 0, the same value as the
            // missing-field case, so 0 means no article was added for either reason.
            try
            {
                // Channel, class, title and content are required. The numeric and date fields are
                // not checked here: Convert turns a null string into 0 or DateTime.MinValue but
                // throws on an empty string, which sends control to the catch.
                if (!string.IsNullOrEmpty(_channelID) && !string.IsNullOrEmpty(_classID) && !string.IsNullOrEmpty(_title) && !string.IsNullOrEmpty(_content))
                {
                    // Positions in this array are fixed because the assignments below write by
                    // index; adding or reordering a parameter means shifting every later index,
                    // and the last slot receives the procedure's return value.
                    SqlParameter[] paras ={
										new SqlParameter("@_channelID",SqlDbType.Int),
										new SqlParameter("@_classID",SqlDbType.Int),
										new SqlParameter("@_title",SqlDbType.VarChar,100),
                                        new SqlParameter("@_subTitle",SqlDbType.VarChar,100),
                                        new SqlParameter("@_author",SqlDbType.VarChar,50),
                                        new SqlParameter("@_copyFrom",SqlDbType.VarChar,50),
										new SqlParameter("@_linkUrl",SqlDbType.VarChar,100),
                                        new SqlParameter("@_inputerl",SqlDbType.VarChar,50),
                                        new SqlParameter("@_editor",SqlDbType.VarChar,50),
                                        new SqlParameter("@_keyWord",SqlDbType.VarChar,200),
										new SqlParameter("@_hits",SqlDbType.Int),
                                        new SqlParameter("@_articleInstr",SqlDbType.NText),
										new SqlParameter("@_createTime",SqlDbType.DateTime),
										new SqlParameter("@_updateTime",SqlDbType.DateTime),
										new SqlParameter("@_onTop",SqlDbType.Bit),
                                        new SqlParameter("@_elite",SqlDbType.Bit),
										new SqlParameter("@_content",SqlDbType.NText),
										new SqlParameter("@_isPic",SqlDbType.Bit),
										new SqlParameter("@_isPageType",SqlDbType.Bit),
										new SqlParameter("@_maxCharPerPage",SqlDbType.Int),
										new SqlParameter("@_stateNow",SqlDbType.SmallInt),
                                        new SqlParameter("@_picPath",SqlDbType.VarChar,100),
                                        new SqlParameter("@_AreaStr",SqlDbType.VarChar,100),
                                        new SqlParameter("@RetVal",SqlDbType.Int)
		                   };
                    paras[0].Value = Convert.ToInt32(_channelID);
                    paras[1].Value = Convert.ToInt32(_classID);
                    paras[2].Value = _title;
                    paras[3].Value = _subTitle;
                    paras[4].Value = _author;
                    paras[5].Value = _copyFrom;
                    paras[6].Value = _linkUrl;
                    paras[7].Value = _inputer;
                    paras[8].Value = _editor;
                    paras[9].Value = _keyWord;
                    paras[10].Value = Convert.ToInt32(_hits);
                    paras[11].Value = _articleInstr;
                    paras[12].Value = Convert.ToDateTime(_createTime);
                    paras[13].Value = Convert.ToDateTime(_updateTime);
                    // Flags arrive as strings such as "1" or "0"; Convert.ToInt16 turns "1" into 1
                    // for the Bit parameter, while text like "true" throws and makes the method
                    // return 0.
                    paras[14].Value = Convert.ToInt16(_onTop);
                    paras[15].Value = Convert.ToInt16(_elite);
                    paras[16].Value = _content;
                    paras[17].Value = Convert.ToInt16(_isPic);
                    paras[18].Value = Convert.ToInt16(_isPageType);
                    paras[19].Value = Convert.ToInt32(_maxCharPerPage);
                    paras[20].Value = Convert.ToInt16(_stateNow);
                    paras[21].Value = _picPath;
                    paras[22].Value = _AreaStr;
                    paras[23].Direction = ParameterDirection.ReturnValue;
                    PelneLor.DBUtility.SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction,CommandType.StoredProcedure, "sp_Article_Insert", paras);

                    // The result is the procedure's RETURN value, which ADO.NET places in this
                    // parameter once the call completes.
                    return (int)paras[23].Value;

                }
                else
                {
                    return 0;
                }

            }
            catch
            {
                return 0;
            }
        }
                
        /// <summary>
        /// 推荐/取消推荐文章
        /// </summary>
        /// <param name="articleId"></param>
        /// <param name="action"></param>
        public override void Action_Article(string articleId, string action, string typeId)
        {
            // typeId chooses the procedure: onTop, TJ and pass map to their procedures, and any
            // other value leaves procName empty while the call is still made. Errors are swallowed
            // and nothing is returned, so callers cannot tell whether the flag changed.
            try
            {
                string procName = "";
                if (!string.IsNullOrEmpty(articleId) && !string.IsNullOrEmpty(action) && !string.IsNullOrEmpty(typeId))
                {
                    switch (typeId)
                    {
                        case "onTop":
                            procName = "sp_Article_onTop";
                            break;
                        case "TJ":
                            procName = "sp_Article_TJ";
                            break;
                        case "pass":
                            procName = "sp_Article_Pass";
                            break;
                        default: break;
                    }
                    SqlParameter[] paras ={
                                     new SqlParameter("@articleId",SqlDbType.Int),
                                     new SqlParameter("@action",SqlDbType.Int)
                                 };
                    // Both values are strings placed in Int parameters and are converted when the
                    // command runs; a non-numeric articleId or action raises an error that the
                    // empty catch discards.
                    paras[0].Value = articleId;
                    paras[1].Value = action;
                    PelneLor.DBUtility.SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction,CommandType.StoredProcedure, procName, paras);
                }
            }
            catch { }
        }

        /// <summary>
        /// 根据文章ID删除文章
        /// </summary>
        /// <param name="articleId">文章ID</param>
        public override int Del_Article(string articleId)
        {
            // Returns what SqlHelper.ExecuteNonQuery returns; an empty id or any exception,
            // including one from a non-numeric id, gives 0.
            try
            {
                if (!string.IsNullOrEmpty(articleId))
                {
                    SqlParameter[] paras ={
                                       new SqlParameter("@articleId",SqlDbType.Int),
                                       new SqlParameter("@RetVal",SqlDbType.Int)
                                   };
                    paras[0].Value = articleId;
                    paras[1].Direction = ParameterDirection.ReturnValue;
                    return PelneLor.DBUtility.SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction,CommandType.StoredProcedure, "sp_Article_Del", paras);
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 查询文章列表 用于首页
        /// </summary>
        /// <param name="topItem">顶部条目数</param>
        /// <param name="classId">类别ID</param>
        /// <param name="WordCount">字数</param>
        /// <returns>List</returns>
        public override IList<PelneLor.Model.Velvilix_Article> GetInfos(int topItem, int classId, int WordCount, int channelId)
        {
            // The list is created before the try, so a failure partway through still returns the
            // models read so far, or an empty list if none were.
            IList<PelneLor.Model.Velvilix_Article> result = new List<PelneLor.Model.Velvilix_Article>();
            try
            {
                // getParas builds a new array on each call, so these parameters are never shared
                // with another command; the indexes below rely on its order classID, channelID,
                // topID.
                SqlParameter[]  paras = getParas();
                paras[0].Value = classId;
                paras[1].Value = channelId;
                paras[2].Value = topItem;
                SqlDataReader reader = PelneLor.DBUtility.SqlHelper.ExecuteReader(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.StoredProcedure, "sql_getArticleList", paras);
                while (reader.Read())
                {
                    // Titles longer than WordCount are cut to WordCount characters plus "...";
                    // with WordCount 5, "Spring News" becomes "Sprin...", and with WordCount 0 any
                    // non-empty title becomes "...". The length test reads title by name, but the
                    // text comes from ordinal 1, so the procedure must return title as its second
                    // column.
                    Velvilix_Article model = new Velvilix_Article(
                        GetSafeData.ValidateDataReader_N(reader, "articleID"),
                        GetSafeData.ValidateDataReader_S(reader, "title").Length > WordCount ? reader.GetString(1).Substring(0, WordCount) + "..." : reader.GetString(1)
                        );
                    result.Add(model);
                }
                reader.Close();
            }
            catch
            {
            }
            return result;
        }
        #region <单个参数数组>
        /// <summary>
        /// Returns a fresh three-parameter array whose values the caller fills by index.
        /// </summary>
        internal SqlParameter[] getParas()
        {
            SqlParameter[] paras ={
                              new SqlParameter("@classID",SqlDbType.Int),
                              new SqlParameter("@channelID",SqlDbType.Int),
                              new SqlParameter("@topID",SqlDbType.Int)
                          };
            return paras;
        }
        #endregion

        /// <summary>
        /// 根据文章ID查询 单篇文章信息
        /// </summary>
        /// <param name="_articleID">文章ID</param>
        /// <returns>文章信息</returns>
        public override Velvilix_Article GetSingleArticleInfo(string _articleID)
        {
            // Starts as an empty model, which is what the caller gets when the id is empty, no row
            // matches, or any step throws.
            PelneLor.Model.Velvilix_Article result = new Velvilix_Article();
            try
            {
                if (!string.IsNullOrEmpty(_articleID))
                {
                    SqlParameter paras = new SqlParameter("@articleId",SqlDbType.Int);
                    // A non-numeric id throws here, and the empty model is returned.
                    paras.Value = Convert.ToInt32(_articleID);
                    SqlDataReader reader = PelneLor.DBUtility.SqlHelper.ExecuteReader(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.StoredProcedure, "sp_Article_SingleSelect",paras);
                    // Each row overwrites result, so if the procedure returns several rows the
                    // last one wins.
                    while (reader.Read())
                    {
                        // The four flag columns are cast straight to bool, so a NULL in any of
                        // them throws and the catch returns the earlier value of result; the area
                        // value is read from the AreaId column.
                        result = new Velvilix_Article(
                        GetSafeData.ValidateDataReader_N(reader, "articleID"),
                        GetSafeData.ValidateDataReader_N(reader, "channelID"),
                        GetSafeData.ValidateDataReader_N(reader, "classID"),
                        GetSafeData.ValidateDataReader_S(reader, "title"),
                        GetSafeData.ValidateDataReader_S(reader, "subTitle"),
                        GetSafeData.ValidateDataReader_S(reader, "author"),
                        GetSafeData.ValidateDataReader_S(reader, "copyFrom"),
                        GetSafeData.ValidateDataReader_S(reader, "linkUrl"),
                        GetSafeData.ValidateDataReader_S(reader, "inputer"),
                        GetSafeData.ValidateDataReader_S(reader, "editor"),
                        GetSafeData.ValidateDataReader_S(reader, "keyWord"),
                        GetSafeData.ValidateDataReader_N(reader, "hits"),
                        GetSafeData.ValidateDataReader_S(reader, "articleInstr"),
                        GetSafeData.ValidateDataReader_T(reader, "createTime"),
                        GetSafeData.ValidateDataReader_T(reader, "updateTime"),
                        (bool)reader["onTop"],
                        (bool)reader["elite"],
                        GetSafeData.ValidateDataReader_S(reader, "content"),
                        (bool)reader["isPic"],
                        (bool)reader["isPageType"],
                        GetSafeData.ValidateDataReader_N(reader, "maxCharPerPage"),
                        GetSafeData.ValidateDataReader_N(reader, "stateNow"),
                        GetSafeData.ValidateDataReader_S(reader, "picPath"),
                        GetSafeData.ValidateDataReader_S(reader, "AreaId")
                        );
                    }
                    reader.Close();
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 根据文章ID修改文章
        /// </summary>
        /// <param name="_articleID">文章ID</param>
        /// <param name="_channelID">栏目ID</param>
        /// <param name="_classID">类别ID</param>
        /// <param name="_title">文章标题</param>
        /// <param name="_subTitle">副标题</param>
        /// <param name="_author">作者</param>
        /// <param name="_copyFrom">来源</param>
        /// <param name="_linkUrl">文章地址</param>
        /// <param name="_inputer">录入者</param>
        /// <param name="_editor">修改者</param>
        /// <param name="_keyWord">关键词</param>
        /// <param name="_hits">点击数</param>
        /// <param name="_articleInstr">文章简介</param>
        /// <param name="_createTime">创建时间</param>
        /// <param name="_updateTime">修改时间</param>
        /// <param name="_onTop">是否固顶</param>
        /// <param name="_elite">是否推荐</param>
        /// <param name="_content">文章内容</param>
        /// <param name="_isPic">是否包含图片</param>
        /// <param name="_isPageType">是否要分页</param>
        /// <param name="_maxCharPerPage">分页字符数</param>
        /// <param name="_stateNow">状态</param>
        /// <param name="_picPath">文章图片</param>
        /// <param name="_AreaStr">相关地区</param>
        /// <returns></returns>
        public override int UpdateArticle(string _articleID, string _channelID, string _classID, string _title, string _subTitle, string _author, string _copyFrom, string _linkUrl, string _inputer, string _editor, string _keyWord, string _hits, string _articleInstr, string _createTime, string _updateTime, string _onTop, string _elite, string _content, string _isPic, string _isPageType, string _maxCharPerPage, string _stateNow, string _picPath, string _AreaStr)
        {
            // Works like AddArticle but also requires the article id, which travels as the extra
            // @_articleID parameter at index 23, with the return value moved to index 24. Failed
            // validation, a failed conversion or a database error all return 0.
            try
            {
                if (!string.IsNullOrEmpty(_articleID) && !string.IsNullOrEmpty(_channelID) && !string.IsNullOrEmpty(_classID) && !string.IsNullOrEmpty(_title) && !string.IsNullOrEmpty(_content))
                {
                    SqlParameter[] paras ={
										new SqlParameter("@_channelID",SqlDbType.Int),
										new SqlParameter("@_classID",SqlDbType.Int),
										new SqlParameter("@_title",SqlDbType.VarChar,100),
                                        new SqlParameter("@_subTitle",SqlDbType.VarChar,100),
                                        new SqlParameter("@_author",SqlDbType.VarChar,50),
                                        new SqlParameter("@_copyFrom",SqlDbType.VarChar,50),
										new SqlParameter("@_linkUrl",SqlDbType.VarChar,100),
                                        new SqlParameter("@_inputerl",SqlDbType.VarChar,50),
                                        new SqlParameter("@_editor",SqlDbType.VarChar,50),
                                        new SqlParameter("@_keyWord",SqlDbType.VarChar,200),
										new SqlParameter("@_hits",SqlDbType.Int),
                                        new SqlParameter("@_articleInstr",SqlDbType.NText),
										new SqlParameter("@_createTime",SqlDbType.DateTime),
										new SqlParameter("@_updateTime",SqlDbType.DateTime),
										new SqlParameter("@_onTop",SqlDbType.Bit),
                                        new SqlParameter("@_elite",SqlDbType.Bit),
										new SqlParameter("@_content",SqlDbType.NText),
										new SqlParameter("@_isPic",SqlDbType.Bit),
										new SqlParameter("@_isPageType",SqlDbType.Bit),
										new SqlParameter("@_maxCharPerPage",SqlDbType.Int),
										new SqlParameter("@_stateNow",SqlDbType.SmallInt),
                                        new SqlParameter("@_picPath",SqlDbType.VarChar,100),
                                         new SqlParameter("@_AreaStr",SqlDbType.VarChar,100),
                                        new SqlParameter("@_articleID",SqlDbType.Int),
                                        new SqlParameter("@RetVal",SqlDbType.Int)
                                      
		                   };
                    paras[0].Value = Convert.ToInt32(_channelID);
                    paras[1].Value = Convert.ToInt32(_classID);
                    paras[2].Value = _title;
                    paras[3].Value = _subTitle;
                    paras[4].Value = _author;
                    paras[5].Value = _copyFrom;
                    paras[6].Value = _linkUrl;
                    paras[7].Value = _inputer;
                    paras[8].Value = _editor;
                    paras[9].Value = _keyWord;
                    paras[10].Value = Convert.ToInt32(_hits);
                    paras[11].Value = _articleInstr;
                    paras[12].Value = Convert.ToDateTime(_createTime);
                    paras[13].Value = Convert.ToDateTime(_updateTime);
                    paras[14].Value = Convert.ToInt16(_onTop);
                    paras[15].Value = Convert.ToInt16(_elite);
                    paras[16].Value = _content;
                    paras[17].Value = Convert.ToInt16(_isPic);
                    paras[18].Value = Convert.ToInt16(_isPageType);
                    paras[19].Value = Convert.ToInt32(_maxCharPerPage);
                    paras[20].Value = Convert.ToInt16(_stateNow);
                    paras[21].Value = _picPath;
                    paras[22].Value = _AreaStr;
                    paras[23].Value = Convert.ToInt32(_articleID);
                    // The result is sp_Article_Update's RETURN value, read from this parameter
                    // after ExecuteNonQuery completes.
                    paras[24].Direction = ParameterDirection.ReturnValue;
                    PelneLor.DBUtility.SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction,CommandType.StoredProcedure, "sp_Article_Update", paras);
                    return (int)paras[24].Value;

                }
                else
                {
                    return 0;
                }

            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// 查询 文章标题列表 用于“查询文章”
        /// </summary>
        /// <param name="classID">类别ID</param>
        /// <param name="keyWord">关键词</param>
        /// <param name="searchType">查询类型 1为继续查询 </param>
        /// <returns>List</returns>
        public override DataSet searchArticle(string classID, string keyWord, int searchType)
        {
            // Any exception, including one from a non-numeric classID or from SQL the server
            // rejects, returns null instead of a DataSet, so callers must check for null.
            try
            {
                string sql = "";
                // Search type 1 treats keyWord as a comma-separated list of article ids rather
                // than as text.
                if (searchType == 1)
                {
                    List<string> ids = new List<string>();
                    foreach (string id in (keyWord ?? string.Empty).Split(','))
                    {
                        int articleId;
                        // Only pieces that parse as int are kept, written back from the parsed
                        // value, so only digits and a minus sign reach the IN list; "3, x,12"
                        // gives in (3,12). If nothing parses, the text ends in in (), which SQL
                        // Server rejects as a syntax error, and the method returns null.
                        if (int.TryParse(id.Trim(), out articleId))
                            ids.Add(articleId.ToString());
                    }
                    sql = "select articleID,title from Velvilix_Article where articleID in (" + string.Join(",", ids.ToArray()) + ") order by articleID desc";
                }
                else
                {
                    // Doubling each single quote keeps the keyword inside the quoted LIKE pattern,
                    // so O'Neil is searched as written; a null keyword concatenates as nothing.
                    keyWord = keyWord == null ? null : keyWord.Replace("'", "''");
                    if (string.IsNullOrEmpty(classID))
                    {
                        // Without a class, the keyword is matched against title, subTitle and
                        // author; an empty or null keyword yields like '%%', which matches every
                        // row where the column is not NULL.
                        sql = "select articleID,title from Velvilix_Article where title like '%" + keyWord + "%' or subTitle like '%" + keyWord + "%' or author like '%" + keyWord + "%' order by articleID desc";
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(keyWord))
                        {
                            // classID goes through Convert.ToInt32 before it enters the text, so
                            // only an integer is written; a non-numeric value throws, and the
                            // method returns null.
                            sql = "select articleID,title from Velvilix_Article where classID =" + Convert.ToInt32(classID) + " order by articleID desc";
                        }
                        else
                        {
                            sql = "select articleID,title from Velvilix_Article where classID =" + Convert.ToInt32(classID) + " and (title like '%" + keyWord + "%' or subTitle like '%" + keyWord + "%' or author like '%" + keyWord + "%') order by articleID desc";
                        }
                    }
                }
                return PelneLor.DBUtility.SqlHelper.ExecuteDataSet(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, sql);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 按条件分页查询已发布的文章
        /// </summary>
        /// <param name="Conditions">查询条件</param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public override DataTable GetListByColumn(string Conditions, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Paging is left to DbHelper.ExecutePage, which also fills RecordCount and PageCount.
            // Only rows with stateNow=1 are considered, and Conditions is appended after "and" as
            // raw SQL, so it must be a complete, non-empty predicate such as classID=3.
            string Tables = "*, 1 PersistStatus";
            string TableName = "Velvilix_Article where stateNow=1 and " + Conditions;
            string UniqueKey = " articleID";
            // Most recently updated articles come first; articleID is passed as the unique key for
            // paging.
            string Sort = " order by updateTime Desc";

            DataTable dt = DbHelper.ExecutePage(Tables, TableName, UniqueKey, Sort, PageIndex, PageSize, out RecordCount, out PageCount, null);

            return dt;
        }

        /// <summary>
        /// 获取类别列表
        /// </summary>
        /// <param name="Conditions"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public override DataTable GetClassListByColumn(string Conditions, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Same paging pattern over PelneLor_Class, keyed and sorted by Class_ID descending;
            // Conditions follows "where" directly, so it too must be a non-empty SQL predicate.
            string Tables = "*, 1 PersistStatus";
            string TableName = "PelneLor_Class where " + Conditions;
            string UniqueKey = " Class_ID";
            string Sort = " order by Class_ID Desc";

            DataTable dt = DbHelper.ExecutePage(Tables, TableName, UniqueKey, Sort, PageIndex, PageSize, out RecordCount, out PageCount, null);

            return dt;
        }

        /// <summary>
        /// 获取类别列表
        /// </summary>
        /// <param name="Conditions"></param>
        /// <returns></returns>
        public override DataTable GetClassArticle(string Conditions)
        {
            // Returns only Class_ID and Class_Name; Conditions is raw SQL after where, for example
            // 1=1 to get every class.
            string sql = "select Class_ID,Class_Name from PelneLor_Class where " + Conditions;
            
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, null);

            return dt;
        }


        /// <summary>
        /// 根据文章ID更新信息表
        /// </summary>
        /// <param name="articleId">文章ID</param>
        /// <param name="strname">字段</param>
        /// <param name="value">值</param>
        public override void Update(string articleId, string strname, object value)
        {
            string sql = "";
            try
            {
                // Any ] in the column name is doubled so the name stays one bracketed identifier;
                // a null strname throws and, like every other error here, is discarded.
                sql = "update Velvilix_Article set [" + strname.Replace("]", "]]") + "] = @Value where articleID=@articleId";
                // A null value or id is sent as DBNull; since articleID=NULL is never true, a null
                // id updates no row.
                SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value", value ?? (object)DBNull.Value), new SqlParameter("@articleId", (object)articleId ?? DBNull.Value) };
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, paras);
            }
            catch
            {
            }
        }
       
    }
}
