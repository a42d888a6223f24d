/*
 * Computes paging bounds for a list of records and renders the HTML pager for them. The
 * constructor takes the record total, the page size and a zero-based requested page, then derives
 * the page count. It moves a page past the end back to the last page and fixes the inclusive start
 * and end record indexes, which the read-only properties expose. navStr then builds hidden form
 * fields plus a table with a record summary, previous and next links, and a page drop-down. Each
 * of these calls the client-side setpage with a zero-based page index.
 */
using System;
using System.Text;

namespace PelneLor.Common
{
    public class PageSet
    {
        /// <summary>
        /// Shared default page size. An instance works from the page size passed to its
        /// constructor, not from this field.
        /// </summary>
        public static int PageSize = 20;

        private int _Amount;
        private int _pageCount;
        private int _PageSize;
        private int _curPage;

        private int _StartIndex;
        private int _EndIndex;

        public int PageCount
        {
            get
            {
                return _pageCount;
            }
        }

        public int StartIndex
        {
            get
            {
                return _StartIndex;
            }
        }

        public int EndIndex
        {
            get
            {
                return _EndIndex;
            }
        }

        public int CurPage
        {
            get
            {
                return _curPage;
            }
        }

        /// <summary>
        /// Decides whether navStr writes the current page into the hidden pageIndex field. It is
        /// write-only and starts true.
        /// </summary>
        private bool _RememberCurPage = true;
        public bool RememberCurPage
        {
            set
            {
                _RememberCurPage = value;
            }
        }

        public PageSet(int lAmount, int lPageSize, int lcurPage)
        {
            this._Amount = lAmount;
            this._PageSize = lPageSize;
            this._curPage = lcurPage;

            // Ceiling division: 45 records at size 20 give 2.25, rounded up to 3 pages.
            this._pageCount = Convert.ToInt32(Math.Ceiling(this._Amount * 1.0 / this._PageSize));
            // Zero records still count as one page, so the clamp below lands on page 0 rather than
            // -1.
            if (this._pageCount == 0)
            {
                this._pageCount = 1;
            }

            // Pages are zero-based, and a requested page past the end is moved to the last page.
            if (_curPage > _pageCount - 1)
            {
                this._curPage = _pageCount - 1;
            }

            // Indexes come from the clamped page, so for page 5 of 45
            // rows at size 20 StartIndex is 40 and EndIndex is 44.
            this._StartIndex = this._PageSize * this._curPage;
            this._EndIndex = this._PageSize * (this._curPage + 1) - 1;

            // The last page may be short, and with no records the end falls before the start. For
            // example, 0 records at size 20 give StartIndex 0 and EndIndex -1.
            if (_EndIndex > lAmount - 1)
            {
                this._EndIndex = lAmount - 1;
            }

            this._RememberCurPage = true;
        }


        /// <summary>
        /// PageSet.navStr 导航字符串
        /// </summary>
        public string navStr
        {
            get
            {
                StringBuilder sbYu = new StringBuilder();

                sbYu.Append("<INPUT id=\"Event\" name=\"Event\" value=\"\" type=\"hidden\">");
                if (this._RememberCurPage)
                {
                    sbYu.Append("<INPUT id=\"pageIndex\" name=\"pageIndex\" value=\"" + this._curPage + "\" type=\"hidden\">");
                }
                else
                {
                    sbYu.Append("<INPUT id=\"pageIndex\" name=\"pageIndex\" value=\"\" type=\"hidden\">");
                }

                // With no records, only the two hidden fields are returned and no visible pager is
                // drawn.
                if (this._Amount == 0)
                {
                    return sbYu.ToString();
                }

                sbYu.Append("<table cellSpacing=\"0\" cellPadding=\"0\" border=\"0\">");
                sbYu.Append("<tr>");
                sbYu.Append("<td class=\"NAV\">共找到 " + this._Amount + " 条记录&nbsp;&nbsp;&nbsp; 分 " + this._pageCount + " 页显示 &nbsp;&nbsp;</td>");

                // On the first page the previous entry is plain text with no link.
                if (this._curPage == 0)
                {
                    sbYu.Append("<td class=\"NAV\">上一页</td>");
                }
                else
                {
                    sbYu.Append("<td class=\"NAV\"><a href=\"#\" onclick=\"javascript:setpage(" + Convert.ToString(this._curPage - 1) + ");\" class=\"backAll\">上一页</a></td>");
                }

                sbYu.Append("<td class=\"NAV\"><SELECT class=\"NAV\"  onChange=\"setpage(this.value);\">");

                // Option values are zero-based page indexes while the labels count from 1, so
                // index 0 shows as page 1.
                for (int i = 0; i < this._pageCount; i++)
                {
                    if (i != this._curPage)
                    {
                        sbYu.Append("<OPTION value=\"" + i.ToString() + "\">第" + (i + 1).ToString() + "页</OPTION>");
                    }
                    else
                    {
                        sbYu.Append("<OPTION value=\"" + i.ToString() + "\" selected>第" + (i + 1).ToString() + "页</OPTION>");
                    }
                }

                sbYu.Append("</SELECT></td>");

                // On the last page, including the only page of a small result, the next entry is
                // plain text.
                if (this._curPage == this._pageCount - 1)
                {
                    sbYu.Append("<td class=\"NAV\">下一页</td>");
                }
                else
                {
                    sbYu.Append("<td class=\"NAV\"><a href=\"#\" onclick=\"javascript:setpage(" + Convert.ToString(this._curPage + 1) + ");\"  class=\"backAll\">下一页</a></td>");
                }

                sbYu.Append("</tr>");
                sbYu.Append("</table>");
                return sbYu.ToString();
            }
        }
    }
}
