/*
 * Builds home-page fragments by loading a whole list through a BLL call and rendering one page of
 * it, chosen from the "page" request value. The lists are product thumbnails as table rows, names
 * of top-level product categories, names of second-level categories under the first top-level one,
 * and guest messages as nested tables. Every method repeats the same paging steps. It counts pages
 * of ten, falls back to page 1 for a missing, out-of-range or non-positive page, starts at
 * (page-1)*10, and caps the end at the list size.
 */
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using System.Text;
using System.Xml.XPath;
using System.Web;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace PelneLor.TemplateAction
{
    public class SSo_index
    {
        /// <summary>
        /// 首页动态显示分页产品小图
        /// </summary>
        public string ExInfo()
        {
            PelneLor.BLL.Product pruductinfo = new PelneLor.BLL.Product();
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("<table width='107'border='0' cellspacing='0' cellpadding='0'>");
            // The text passed to GetListyz is an ORDER BY clause, so products come back most
            // recently updated first.
            string swhere = " ORDER BY Pro_UpdateTime desc ";
            System.Collections.Generic.List<PelneLor.Model.Product> mProduct = pruductinfo.GetListyz(swhere);
            int first = 1;
            int last = 1;
            // The page count is the list size divided by ten, rounded up. For example, 23 products
            // give 2.3, which rounds to 3 pages. An empty list gives 0, so every page value falls
            // back to 1.
            int sumrow = int.Parse(System.Math.Ceiling((double)(mProduct.Count / 10.0)).ToString());
            int thispage = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "")
            {
                // int.Parse throws FormatException when the page value is not a whole number.
                thispage = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }
            if (thispage > sumrow || thispage <= 0)
            {
                thispage = 1;
            }
            // The start is one-based, so page 3 gives 21, and the loop subtracts one to begin at
            // list index 20.
            first = (thispage - 1) * 10 + 1;
            if (thispage == 1)
                first = 1;
            last = 16 * thispage;
            // Capping the end at the list count keeps the loop from indexing past the last
            // product.
            if (last > mProduct.Count)
            {
                last = mProduct.Count;
            }
            for (int i = first - 1; i < last; i++)
            {
                strTemp.Append("<tr><td valign='top' height='72px' ><img src=\"" + mProduct[i].Pro_MarkPic + "\" width='107' height='70' ></td></tr>");
            }
            strTemp.Append("</table>");
            return strTemp.ToString();
        }

        /// <summary>
        /// 首页动态显示一级W级xinxi
        /// </summary>
        public string ExInfopx()
        {
            PelneLor.BLL.Pro_Categories nbll = new PelneLor.BLL.Pro_Categories();
            StringBuilder strTemp = new StringBuilder();
            // Only categories with ProC_FatherID 0 are selected, with the highest ProC_ID first.
            string wher = " where ProC_FatherID=0 ORDER BY ProC_ID desc ";
            System.Collections.Generic.List<PelneLor.Model.Pro_Categories> mPro_Categories = nbll.GetListxp(1, wher);
            int first = 1;
            int last = 1;
            int sumrow = int.Parse(System.Math.Ceiling((double)(mPro_Categories.Count / 10.0)).ToString());
            int thispage = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "")
            {
                thispage = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }
            if (thispage > sumrow || thispage <= 0)
            {
                thispage = 1;
            }
            first = (thispage - 1) * 10 + 1;
            if (thispage == 1)
                first = 1;
            last = 16 * thispage;
            if (last > mPro_Categories.Count)
            {
                last = mPro_Categories.Count;
            }
            for (int i = first - 1; i < last; i++)
            {
                strTemp.Append(mPro_Categories[0].ProC_CategroiesName);
            }
            return strTemp.ToString();
        }
        /// <summary>
        /// 首页动态显示二级W级xinxi
        /// </summary>
        public string ExInfopx1()
        {
            PelneLor.BLL.Pro_Categories nbll = new PelneLor.BLL.Pro_Categories();
            StringBuilder strTemp = new StringBuilder();
            ////获取一级栏目
            string wher = " where ProC_FatherID=0 ORDER BY ProC_ID desc ";
            System.Collections.Generic.List<PelneLor.Model.Pro_Categories> mPro_Categories = nbll.GetListxp(1, wher);
            //获取二家栏目
            string where = " where ProC_FatherID=" + mPro_Categories[0].ProC_ID + " ORDER BY ProC_ID desc ";
            System.Collections.Generic.List<PelneLor.Model.Pro_Categories> mPro_Categories1 = nbll.GetListxp(5, where);
            int first = 1;
            int last = 1;
            int sumrow = int.Parse(System.Math.Ceiling((double)(mPro_Categories1.Count / 10.0)).ToString());
            int thispage = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "")
            {
                thispage = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }
            if (thispage > sumrow || thispage <= 0)
            {
                thispage = 1;
            }
            first = (thispage - 1) * 10 + 1;
            if (thispage == 1)
                first = 1;
            last = 16 * thispage;
            if (last > mPro_Categories1.Count)
            {
                last = mPro_Categories1.Count;
            }
            for (int i = first - 1; i < last; i++)
            {
                // Category names are joined with a trailing space after each, including the last
                // one.
                strTemp.Append(mPro_Categories1[i].ProC_CategroiesName+" ");
            }
            return strTemp.ToString();
        }


        /// <summary>
        /// 首页动态显示留言xinxi
        /// </summary>
        public string ExInfopxly()
        {
            PelneLor.BLL.PelneLor_LeaveWord nbll = new PelneLor.BLL.PelneLor_LeaveWord();
            //获取全部留言
            List<PelneLor.Model.PelneLor_LeaveWord> mleavw = nbll.GetAllq();
            StringBuilder strTemp = new StringBuilder();
            int first = 1;
            int last = 1;
            int sumrow = int.Parse(System.Math.Ceiling((double)(mleavw.Count / 10.0)).ToString());
            int thispage = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "")
            {
                thispage = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }
            if (thispage > sumrow || thispage <= 0)
            {
                thispage = 1;
            }
            first = (thispage - 1) * 10 + 1;
            if (thispage == 1)
                first = 1;
            // Here the end is ten times the page, capped at the count. For example, page 2 of 23
            // messages renders list indices 10 through 19.
            last = 10 * thispage;
            if (last > mleavw.Count)
            {
                last = mleavw.Count;
            }
            for (int i = first - 1; i < last; i++)
            {
                strTemp.Append("<tr><td>");
                strTemp.Append("<table width='97%' border='0' class='Message'>");
                // User-supplied fields pass through HttpUtility.HtmlEncode before they are
                // inserted, while LW_RevertTime is written as its default string form.
                strTemp.Append("<tr><td height='18'>客户留言：["+HttpUtility.HtmlEncode(Convert.ToString(mleavw[i].LW_UserName))+"] 于 <span style='color:#6e6e6e'>"+mleavw[i].LW_RevertTime+" 的留言</span></td></tr>");
                strTemp.Append("<tr><td height='18'>主　　题：<span style='color:#FF0000'>"+HttpUtility.HtmlEncode(Convert.ToString(mleavw[i].LW_Title))+"</span></td>");
                strTemp.Append("<tr><td height='18'><span style='line-height:200%'>内　　容："+HttpUtility.HtmlEncode(Convert.ToString(mleavw[i].LW_RevertContent))+"</span></td></tr>");
                strTemp.Append("<tr><td align='right' height='35' style='color:#6e6e6e'> Emial:" + HttpUtility.HtmlEncode(Convert.ToString(mleavw[i].LW_Email)) + " QQ:" + HttpUtility.HtmlEncode(Convert.ToString(mleavw[i].LW_QQ)) + " Tel:" + HttpUtility.HtmlEncode(Convert.ToString(mleavw[i].LW_Title)) + "</td></tr>");
                // Each message ends with a separator row that uses a background image and a
                // one-pixel spacer image.
                strTemp.Append("<tr> <td background='shop_img/images/index_02.gif'><img src='shop_img/sn.gif' width='1' height='7' /></td></tr>");
                strTemp.Append("</table></td></tr>");
            }
            return strTemp.ToString();
        }



    }
}
