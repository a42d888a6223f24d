/*
 * Runs paged and unpaged table queries through stored procedures and turns the last paged result
 * into HTML pager markup. PageSelect and the seven-argument GetData copy their arguments into
 * private fields and keep the returned DataSet in _dsTemp. PageText and PageTextNumember then read
 * the total row count from the second table of that DataSet, and the page size and index from
 * those fields. A pager call must therefore follow a successful paged query on the same instance,
 * and it reflects whichever paged query ran last. The five-argument GetData shares none of this
 * state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.DBUtility;

namespace PelneLor.TemplateAction
{
	/// <summary>
	/// 数据表查询，分页SQL语句处理
	/// </summary>
	public class DataSelect
	{
        /// <summary>
        /// Shared query state: the paged query methods write these fields and the pager builders
        /// read pageSize, pageIndex and pageCount back, so one instance carries one listing from
        /// query to pager. keyName is only set by the paged GetData, and pageCount is only written
        /// by the pager methods.
        /// </summary>
        private int pageIndex = 1;
        private int pageSize = 10;
        private string tblName = "";
        private string strGetFields = "";
        private string keyName = "";
        private string orderName = "";
        private string strWhere = "";
        private int pageCount = 1;
        private int orderType = 1;
        public DataSelect() { }

         /// <summary>
         /// Holds the result of the last successful paged query; the pager methods read
         /// Tables[1].Rows[0][0] from it as the total row count. It stays null until PageSelect or
         /// the paged GetData succeeds, so a pager call before that throws.
         /// </summary>
         DataSet _dsTemp = null;
        /// <summary>
        /// Read-only view of _dsTemp; the five-argument GetData declares a local of the same name
        /// and never changes what this property returns.
        /// </summary>
        public DataSet dsTemp
        {
            get { return _dsTemp; }
        }

        #region 多表查询，分页显示
        /// <summary>
        /// 查询多表数据(联表查询，分页显示)
        /// </summary>
        /// <param name="_tblName">联表名称</param>
        /// <param name="_strGetFields">要检索的列</param>
        /// <param name="_pageSize">页大小</param>
        /// <param name="_pageIndex">页索引</param>
        /// <param name="_strWhere">查询条件(不要带 'where')</param>
        public DataSet PageSelect(string _tblName, string _strGetFields, string _fldName, int _pageSize, int _pageIndex, int _orderType, string _strWhere)
        {
            int theadid;
            // Page numbers start at 1, so a zero or negative index is raised to the first page
            // before it is stored and sent.
            if (_pageIndex <= 0)
                _pageIndex = 1;
            if (!int.TryParse(_pageIndex.ToString(), out theadid))
                _pageIndex = 1;
          
            // Stored on the instance before the database call so that PageText can later use the
            // same pageSize and pageIndex; they stay updated even if the procedure call then
            // fails.
            tblName = _tblName;
            strGetFields = _strGetFields;
            orderName = _fldName;
            pageSize = _pageSize;
            pageIndex = _pageIndex;
            orderType = _orderType;
            strWhere = _strWhere;

            // Names and order must match sp_Data_Page's parameters; values are assigned by array
            // position below, so inserting a parameter means shifting every index after it.
            SqlParameter[] parameters = {
									   new SqlParameter("@tblName", SqlDbType.VarChar),
									   new SqlParameter("@strGetFields", SqlDbType.VarChar),
									   new SqlParameter("@fldName", SqlDbType.VarChar),
									   new SqlParameter("@PageSize", SqlDbType.Int),
									   new SqlParameter("@PageIndex", SqlDbType.Int),
									   new SqlParameter("@OrderType", SqlDbType.Bit),
									   new SqlParameter("@strWhere", SqlDbType.VarChar)};
            parameters[0].Value = tblName;
            parameters[1].Value = strGetFields;
            parameters[2].Value = orderName;
            parameters[3].Value = pageSize;
            parameters[4].Value = pageIndex;
            // @OrderType is declared as Bit, so the integer orderType is sent as a bit value
            // rather than as an int.
            parameters[5].Value = orderType;
            parameters[6].Value = strWhere;
            // Unlike the GetData overloads there is no catch here, so a database error propagates
            // to the caller and _dsTemp keeps its earlier value.
            _dsTemp = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.StoredProcedure, "sp_Data_Page", parameters);
            return dsTemp;
        }

        #endregion

        #region 单表查询，返回数据集合
        /// <summary>
        /// 查询单表数据
        /// </summary>
        /// <param name="_val">表名</param>
        /// <param name="_columns">返回列名，多个列之间用逗号隔开，如果为select * ，设定_columns参数为空或者空字符串，或者*</param>
        /// <param name="_total">统计返回结果集行数,统计行数时 设定返回列_columns参数为参数0</param>
        /// <param name="_where">查询条件</param>
        public DataSet GetData(string _val, string _columns, string _total, string _where, string _orderName)
        {
            // This local shadows the dsTemp property, so the result goes back to the caller but is
            // never stored in _dsTemp and cannot feed PageText or PageTextNumember.
            DataSet dsTemp = new DataSet();
            // Both the table name and the column list must be non-empty; otherwise no query runs
            // and a new DataSet with no tables comes back. Callers must tell that apart from the
            // null returned on a database error.
            if (!string.IsNullOrEmpty(_val) && !string.IsNullOrEmpty(_columns))
            {
                // Each VarChar parameter has a fixed size (250, 1000, 50, 1000, 255), and
                // SqlParameter sends at most that many characters of a longer value.
                SqlParameter[] parameters = {
									   new SqlParameter("@tblName", SqlDbType.VarChar,250),
									   new SqlParameter("@columns", SqlDbType.VarChar,1000),
									   new SqlParameter("@total", SqlDbType.VarChar,50),
									   new SqlParameter("@where", SqlDbType.VarChar,1000),
                                       new SqlParameter("@orderName", SqlDbType.VarChar,255)};
                parameters[0].Value = _val;
                parameters[1].Value = _columns;
                parameters[2].Value = _total;
                parameters[3].Value = _where;
                parameters[4].Value = _orderName;
                // Any exception from the procedure is swallowed and reported only as a null
                // result.
                try
                {
                    dsTemp = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.StoredProcedure, "sp_Table_Select", parameters);
                }
                catch
                {
                    return null;
                }

            }
            return dsTemp;
        }
        #endregion

        #region 单表查询，分页显示数据
        /// <summary>
        /// 查询单表数据(功能，分页显示数据)
        /// </summary>
        /// <param name="_pageIndex">选择显示第几页数据，为页码，如果为空或小于等于0,则显示第一页数据</param>
        /// <param name="_pageSize">每页显示多少行记录</param>
        /// <param name="_strGetFields">返回的列名，多个列之间用逗号隔开，如果为select * ，_strGetFields参数为空或者空字符串，或者*</param>
        /// <param name="_keyName">键ID，一般设置为表的主键，如果表没有设置主键，则设定_keyName参数为表的一个列名，每个数据保持唯一</param>
        /// <param name="_strWhere">查询条件($not contains where)</param>
        /// <param name="_orderName">用来排序数据列，如果为空，则表名的_keyName参数为排序参数</param>
        public DataSet GetData(string _tblName, int _pageIndex, int _pageSize, string _strGetFields, string _keyName, string _strWhere, string _orderName)
        {
            // The table name and key column are required; without either, the method returns null
            // without touching the shared fields or _dsTemp.
            if (!string.IsNullOrEmpty(_tblName)&&!string.IsNullOrEmpty(_keyName))
            {
                int thead;
                if (_pageIndex <= 0)
                    _pageIndex = 1;
                if (!int.TryParse(_pageIndex.ToString(), out thead))
                    _pageIndex = 1;


                // Copied into the shared fields so the pager methods use the same page size and
                // index. This happens before the call, so a failed query still leaves these fields
                // updated while _dsTemp holds the previous result.
                tblName = _tblName;
                pageIndex = _pageIndex;
                pageSize = _pageSize;
                strGetFields = _strGetFields;
                keyName = _keyName;
                strWhere = _strWhere;
                orderName = _orderName;


                // These parameter names differ from sp_Data_Page's and must match sp_Data_Page_2;
                // values are set by position in the array.
                SqlParameter[] parms = {
									   new SqlParameter("@TBLName", SqlDbType.VarChar,250),
									   new SqlParameter("@PageIndex", SqlDbType.Int),
									   new SqlParameter("@PageSize", SqlDbType.Int),
									   new SqlParameter("@FLDStr", SqlDbType.VarChar,1000),
									   new SqlParameter("@KeyID", SqlDbType.VarChar,255),
									   new SqlParameter("@WhereStr", SqlDbType.VarChar,1000),
									   new SqlParameter("@SortStr", SqlDbType.VarChar,255)};
                parms[0].Value = tblName;
                parms[1].Value = pageIndex;
                parms[2].Value = pageSize;
                parms[3].Value = strGetFields;
                parms[4].Value = keyName;
                parms[5].Value = strWhere;
                parms[6].Value = orderName;
                try
                {
                    // _dsTemp is replaced only when the call succeeds; on an exception null is
                    // returned and the previous result stays in place for the pager methods.
                    _dsTemp = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.StoredProcedure, "sp_Data_Page_2", parms);
                    return dsTemp;
                }
                catch
                {
                    return null;
                }

            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 分页Style=2,不带跳转页数超链接，选择页码
        /// <summary>
        /// 数据分页,返回分页标签文本
        /// </summary>
        /// <param name="_hrefStr">当前链接</param>
        public string PageText(string _hrefStr)
        {
            string sLink = "";
            string s = "";
            string sShowPageText = "";
            StringBuilder PageList = new StringBuilder();
            // The page number is appended as a query parameter, so the link gets "?" when it has
            // no query string yet and "&" when it does. For example, "list.aspx" becomes
            // "list.aspx?page=2" and "list.aspx?c=1" becomes "list.aspx?c=1&page=2".
            if (_hrefStr.IndexOf("?") == -1)
            {
                sLink = _hrefStr + "?";
            }
            else
            {
                sLink = _hrefStr + "&";
            }
            DataSet dsTemp = new DataSet();
            dsTemp = _dsTemp;
            // The total row count is read from the first cell of the second result table, so
            // _dsTemp must hold a paged result with at least two tables and a row in the second.
            int iCount = Convert.ToInt32(dsTemp.Tables[1].Rows[0][0]);
            if (iCount > 0)
            {
                // Pages are computed only when the rows overflow one page. For example, 25 rows at
                // 10 per page give 25 % 10 = 5, so pageCount is 25 / 10 + 1 = 3. When all rows
                // fit, pageCount keeps its current value, which is 1 on a fresh instance.
                if (iCount > pageSize)
                {
                    if (iCount % pageSize == 0)
                        pageCount = iCount / pageSize;
                    else
                        pageCount = (iCount / pageSize + 1);
                    if (pageIndex <= 0)
                        pageIndex = 1;
                    // An index past the end is pulled back to the last page, so with 3 pages a
                    // request for page 5 renders as page 3; the corrected value is written back to
                    // the field.
                    if (pageIndex > pageCount)
                        pageIndex = pageCount;
                    // The emitted script navigates by appending "page=" plus the selected value to
                    // sLink, so the dropdown and the links below share the same URL form.
                    PageList.Append("<script>function gono(str){window.location.href='" + sLink + "page='+str;}</script>");
                    PageList.Append("&nbsp;&nbsp;至&nbsp;<select name='page' size='1' onchange='gono(this.options[this.options.selectedIndex].value);'>");
                    // One option per page, with the current page marked selected so the dropdown
                    // opens on it.
                    for (int i = 1; i <= pageCount; i++)
                    {
                        PageList.Append("<option ");
                        if (i == pageIndex)
                        {
                            PageList.Append("  selected ");
                        }
                        PageList.Append("value=" + i + ">第" + i + "页</option>");
                    }
                    PageList.Append("</select>");

                    //=1
                    if (pageCount == 1)
                        sShowPageText = "<a href='" + sLink + "page=1'>首页</a>&nbsp;&nbsp;<font color='#999999'>上一页&nbsp;&nbsp;下一页&nbsp;&nbsp;尾页</font>";

                    // Chooses which of first, previous, next and last are links. On the last page,
                    // next and last are grey text; on page 1, previous is grey; a middle page
                    // links all four. With pageCount 3 and pageIndex 3, the previous link points
                    // to page 2.
                    if (pageIndex >= pageCount)
                        sShowPageText = "<a href='" + sLink + "page=1'>首页</a>&nbsp;&nbsp;<a href='" + sLink + "page=" + (pageIndex - 1) + "'>上一页</a>&nbsp;&nbsp;<font color='#999999'>下一页&nbsp;&nbsp;尾页</font>";
                    else if (pageIndex == 1)
                        sShowPageText = "<a href='" + sLink + "page=1'>首页</a>&nbsp;&nbsp;<font color='#999999'>上一页</font>&nbsp;&nbsp;<a href='" + sLink + "page=" + (pageIndex + 1) + "'>下一页</a>&nbsp;&nbsp;<a href='" + sLink + "page=" + pageCount + "'>尾页</a>";
                    else
                        sShowPageText = "<a href='" + sLink + "page=1'>首页</a>&nbsp;&nbsp;<a href='" + sLink + "page=" + (pageIndex - 1) + "'>上一页</a>&nbsp;&nbsp;<a href='" + sLink + "page=" + (pageIndex + 1) + "'>下一页</a>&nbsp;&nbsp;<a href='" + sLink + "page=" + pageCount + "'>尾页</a>";
                }
                else
                {
                    // When the total fits on one page, every navigation label is plain grey text
                    // and no dropdown is built.
                    sShowPageText = "<font color='#999999'>首页&nbsp;&nbsp;上一页&nbsp;&nbsp;下一页&nbsp;&nbsp;尾页</font>";
                }
                // The summary shows page count, total rows, rows per page and current/total page,
                // and comes before the navigation links and then the dropdown.
                s = "&nbsp;共<font color='red'>" + pageCount.ToString() + "</font>页&nbsp;&nbsp;共<font color='red'>" + iCount.ToString() + "</font>条&nbsp;&nbsp;每页显示<font color='red'>" + pageSize.ToString() + "</font>条&nbsp;&nbsp;当前第<font color='red'>" + pageIndex.ToString() + "/" + pageCount.ToString() + "</font>页&nbsp;&nbsp;";
                sShowPageText = s + sShowPageText + PageList.ToString();
            }
            return sShowPageText;
        }
        #endregion

        #region 分页Style=1,分页CSS样式，不带跳转页数
        /// <summary>
        /// 数据分页
        /// </summary>
        /// <param name="_hrefStr">当前链接</param>
        public string PageTextNumember(string _hrefStr)
        {
            string sLink = "";
            string sShowPageText = "";
            StringBuilder PageList = new StringBuilder();
            if (_hrefStr.IndexOf("?") == -1)
            {
                sLink = _hrefStr + "?";
            }
            else
            {
                sLink = _hrefStr + "&";
            }
            DataSet dsTemp = new DataSet();
            dsTemp = _dsTemp;
            // Reads the total count from the same place as PageText, converting it through its
            // string form, so the same precondition on _dsTemp applies.
            int iCount = Convert.ToInt32(dsTemp.Tables[1].Rows[0][0].ToString());

            if (iCount > 0)
            {
                //判断页码文本
                if (pageIndex <= 0)
                    pageIndex = 1;
                // Integer ceiling division: 25 rows at 10 per page give (25 + 9) / 10 = 3 pages,
                // and 30 rows give 39 / 10 = 3.
                pageCount = (iCount + pageSize - 1) / pageSize;

                // display is how many pages show on each side of the current one, last_page how
                // many are kept at each end, and pre_page the gap size above which an ellipsis
                // appears.
                int page_end = 9; // count of ending display
                int display = 4;  // count of current page display
                int last_page = 2;  // count of last page display
                int pre_page = 4;  // threshold for the ellipsis

                // The visible window runs from pageIndex - display to pageIndex + display, clamped
                // to 1 and pageCount; pageEnd is its lower bound and pageFrist its upper. For
                // pageIndex 1 with 3 pages, pageEnd goes from -3 to 1 and pageFrist from 5 to 3.
                int pageEnd = pageIndex - display;
                int pageFrist = pageIndex + display;
                if (pageEnd < 1)
                    pageEnd = 1;
                if (pageFrist > pageCount)
                    pageFrist = pageCount;

                // previous button
                if (pageIndex > 1)
                    sShowPageText += "【&nbsp;<a href=" + sLink + "page=" + (pageIndex - 1) + " title='上一页'><b>←</b></a>";
                else
                    sShowPageText += "【&nbsp;<b><font color='#999999'>←</font></b>&nbsp;";

                // mark first N page
                if (((pageEnd - last_page) > pre_page))
                {
                    // This branch runs when pageEnd - last_page exceeds pre_page, that is when the
                    // window starts at page 7 or later. Pages 1 and 2 are linked before the
                    // ellipsis.
                    for (int i = 1; i <= last_page; i++)
                    {
                        sShowPageText = sShowPageText + "&nbsp;<a href=" + sLink + "page=" + i + ">" + i + "</a>&nbsp;";
                    }
                    //divide first-N and previous
                    sShowPageText = sShowPageText + "&nbsp;...&nbsp;";
                    //mark previous N page
                    for (int i = (pageCount - page_end) + 1; i < pageEnd; i++)
                    {
                        sShowPageText = sShowPageText + "&nbsp;<a href=" + sLink + "page=" + i + ">" + i + "</a>&nbsp;";
                    }
                }
                else
                {
                    //mark previous
                    for (int i = 1; i < pageEnd; i++)
                    {
                        // With a small gap, every page before the window is linked and nothing is
                        // skipped; in the pageIndex 1 example pageEnd is 1, so this loop adds
                        // nothing.
                        sShowPageText = sShowPageText + "&nbsp;<a href=" + sLink + "page=" + i + ">" + i + "</a>&nbsp;";
                    }
                }

                //current page
                for (int i = pageEnd; i <= pageFrist; i++)
                {
                    // Each page in the window becomes a link except the current one, which shows
                    // as red plain text; with pageIndex 1 of 3 this gives 1 in red followed by
                    // links to 2 and 3.
                    sShowPageText = sShowPageText + ((pageIndex != i) ? "&nbsp;<a href=" + sLink + "page=" + i + ">" + i + "</a>&nbsp;"
                                                                : "&nbsp;<font color='red'>" + i + "</font>&nbsp;");
                }

                // mark last N page
                if (((pageCount - last_page - pageFrist + 1) > pre_page))
                {
                    // This branch runs when pageCount - last_page - pageFrist + 1 exceeds
                    // pre_page. For example, pageFrist 9 with 20 pages gives 20 - 2 - 9 + 1 = 10,
                    // while the 3-page example gives -1 and takes the else branch.
                    for (int i = (pageFrist + 1); i <= page_end; i++)
                    {
                        sShowPageText = sShowPageText + "&nbsp;<a href=" + sLink + "page=" + i + ">" + i + "</a>&nbsp;";
                    }

                    //divide previous and last-N
                    sShowPageText = sShowPageText + "&nbsp;...&nbsp;";

                    //mark last-N page
                    for (int i = (pageCount - last_page) + 1; i <= pageCount; i++)
                    {
                        // The last last_page pages are always linked after the ellipsis, for
                        // example pages 19 and 20 when pageCount is 20.
                        sShowPageText = sShowPageText + "&nbsp;<a href=" + sLink + "page=" + i + ">" + i + "</a>&nbsp;";
                    }
                }
                else
                {
                    // Without a large gap, every remaining page after the window is linked; in the
                    // 3-page example pageFrist already equals pageCount, so this adds nothing.
                    for (int i = (pageFrist + 1); i <= pageCount; i++)
                    {
                        sShowPageText = sShowPageText + "&nbsp;<a href=" + sLink + "page=" + i + ">" + i + "</a>&nbsp;";
                    }
                }

                // next button
                sShowPageText = sShowPageText + ((pageIndex < pageCount) ? "&nbsp;<a href=" + sLink + "page=" + (pageIndex + 1) + "  title='下一页'><b>→</b></a>&nbsp;】&nbsp;"
                                                                         : "&nbsp;<b><font color='#999999'>→</font></b>&nbsp;】");

            }
            // With no rows the result is an empty string, so the bracket and arrows appear only
            // when at least one row exists. The next arrow links pageIndex + 1 only while
            // pageIndex is below pageCount.
            return sShowPageText;
        }
        #endregion
    }
}
