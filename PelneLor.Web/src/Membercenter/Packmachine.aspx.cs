/*
 * Builds a member-center page that writes a template with a paged table of categories, and answers
 * AjaxPro calls with HTML fragments or plain text. Page_Load registers the class with AjaxPro,
 * then fills the template's placeholder from ExInfo, whose links pass a category id to a
 * client-side list function. xxlist gathers the products under a category's grandchildren and
 * renders a paged product table, with a brand select built by Option and a keyword box. cxh
 * renders the same table for products matched on ProC_FatherID and an optional name keyword, and
 * xy returns one product's id, name and price. ExInfo, xxlist and cxh each read the page number
 * from the current request and clamp it, and none of the methods reads or writes the instance
 * fields.
 */
using System;
using System.Web;
using System.Text;
using System.Web.UI;
using System.Data.SqlClient;
using System.Collections.Generic;

using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    /// <summary>
    /// Each method creates its own BLL objects and StringBuilder per call, so the Ajax methods rely
    /// only on their arguments and the current request.
    /// </summary>
    public class Packmachine : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        public string sqldiv = "";

        #region 页面事件
        /// <summary>
        /// Registration must come before the page output so the client script can call xxlist, xy
        /// and cxh.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Packmachine));

            #region 套装模板内容
            // Writes template (7, 29) straight to the response, with the {$ExInfo$} placeholder
            // replaced by the category list built below.
            Response.Write(TemplateDo.GetAnalysisContent(7, 29).Replace("{$ExInfo$}", ExInfo()));
            #endregion
        }
        #endregion

        /// <summary>
        /// 用于返还认为分列表
        /// </summary>
        /// <returns></returns>
        public string ExInfo()
        {
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            PelneLor.BLL.Pro_Categories bllpro = new PelneLor.BLL.Pro_Categories();

            StringBuilder str = new StringBuilder();

            str.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            PelneLor.Model.Pro_Categories modelcg = new PelneLor.Model.Pro_Categories();
            PelneLor.BLL.Pro_Categories bllcpy = new PelneLor.BLL.Pro_Categories();

            // Only the direct children of category 74 are listed, in the order GetListByColumn
            // returns them.
            List<PelneLor.Model.Pro_Categories> lstpro = bllpro.GetListByColumn("ProC_FatherID", 74);

            int minnum = 1;
            int maxnum = 1;
            // Pages hold 16 entries, so 23 categories give Math.Ceiling(1.4375) = 2 pages; an empty
            // list gives 0 pages.
            int maxpage = System.Convert.ToInt32(Math.Ceiling(lstpro.Count / 16.0).ToString());
            int pagein = 1;
            // The HttpRequest indexer looks in the query string, the form, cookies and server
            // variables, so "page" may come from any of them.
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                pagein = int.Parse(HttpContext.Current.Request["page"]);
            }
            // Any page outside 1..maxpage falls back to 1, and so does every page when the list is
            // empty. A non-numeric "page" value makes int.Parse throw.
            if (pagein > maxpage || pagein <= 0)
            {
                pagein = 1;
            }

            //总数大于10的分页
            minnum = (pagein - 1) * 16 + 1;
            // (pagein - 1) * 16 + 1 already gives 1 on page 1, so this branch leaves the value
            // unchanged.
            if (pagein == 1)
                minnum = 1;
            maxnum = 16 * pagein;
            // Clamping keeps the last page short. With 23 categories, page 2 gets maxnum 32,
            // clamped to 23, so indices 16..22 are written.
            if (maxnum > lstpro.Count)
            {
                maxnum = lstpro.Count;
            }

            // With 23 categories on page 1, minnum is 1 and maxnum is min(16, 23) = 16, so indices
            // 0..15 are written.
            for (int i = minnum - 1; i < maxnum; i++)
            {
                // Each cell passes the category id to the client-side list function and shows the
                // category name as the link text.
                str.Append("<td> <a href='#' onclick='list(" + lstpro[i].ProC_ID + ")'> " + lstpro[i].ProC_CategroiesName + "</a> </td>");
                // An opening <tr> is appended after indices 8, 16 and so on. Index 0 is skipped
                // because 0 % 8 is also 0.
                if (i != 0)
                {
                    if (i % 8 == 0)
                    {
                        str.Append("<tr>");
                    }
                }
            }
            str.Append("</table>");
            return str.ToString();
        }

        [AjaxPro.AjaxMethod()]
        public string xxlist(int czdid)
        {
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            PelneLor.BLL.Pro_Categories bllpro = new PelneLor.BLL.Pro_Categories();

            //获得三级分类名称

            string lxm = bllpro.GetListByColumn("ProC_ID", czdid)[0].ProC_CategroiesName;

            // lxm above takes the first category whose ProC_ID is czdid and throws if there is
            // none. Here the children of czdid are fetched, and the loop goes one level further
            // down to their children.
            List<PelneLor.Model.Pro_Categories> sanji = bllpro.GetListByColumn("ProC_FatherID", czdid);
            string fjid = "";
            // Collects the ids of the grandchildren of czdid into a comma-separated list, for
            // example "5,7,9".
            foreach (PelneLor.Model.Pro_Categories model in sanji)//第二级习
            {
                // Only these grandchildren feed the filter. Children of czdid that have no
                // children of their own add nothing.
                List<PelneLor.Model.Pro_Categories> erji = bllpro.GetListByColumn("ProC_FatherID", model.ProC_ID.ToString());//第三级习
                foreach (PelneLor.Model.Pro_Categories mod in erji)
                {
                    string ss = mod.ProC_ID.ToString();
                    if (fjid == "")
                    {
                        fjid = ss;
                    }
                    else
                    {
                        fjid = fjid + "," + ss;
                    }
                }
            }

            //如果查询到的第三级级连分类为空则为查询到
            string sqlwhere = "";
            // If there are no grandchildren, a fixed id condition keeps the WHERE clause
            // non-empty.
            if (fjid == "")
            {
                sqlwhere = "Pro_CID = 999999999";
            }
            else
            {
                //获得子类别中所有商品
                string[] temp = fjid.Split(',');//分割
                for (int i = 0; i < temp.Length; i++)
                {
                    string s = "Pro_CID = " + temp[i].ToString();
                    if (i == 0)
                    {
                        sqlwhere = s;
                    }
                    else//编写查询语句
                    {
                        // Each new id goes in front, so "5,7,9" becomes "Pro_CID = 9 or Pro_CID =
                        // 7 or Pro_CID = 5".
                        sqlwhere = s + " or " + sqlwhere;
                    }

                }
            }
            //2011-7-20加载搜索的div
            StringBuilder str = new StringBuilder();
            str.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            // The header row shows the category name, the brand select from Option (empty when
            // czdid has no children) and a keyword box whose button calls the client-side cz
            // function.
            str.Append("<tr><td colspan='7'> 请选择：" + lxm + " 品牌：" + Option(czdid) + " 关键字查询：<input id='Text1' type='text' style = 'width:30px'/><input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='查找' onclick='cz()' /></td></tr>");//2011-7-29 添加品牌与关键字查询
            str.Append("<tr class='sTitle'>");
            str.Append("<td>图片</td> ");
            str.Append("<td>名称</td>");
            str.Append("<td>价格</td>");
            str.Append("<td>选用</td>");
            str.Append("</tr>");

            // Fetches products whose Pro_CID matches any id in the OR chain. When the chain is the
            // fixed fallback condition, the result decides the page count like any other list.
            List<PelneLor.Model.Product> lstpro = bll.PjList(sqlwhere);

            string sqlstr = "ProC_ID = " + czdid;
            // The [0] index below throws if no product has ProC_ID equal to czdid.
            List<PelneLor.Model.Product> clspro = bll.PjList(sqlstr);

            // clspro is filtered on ProC_ID = czdid, so the hidden czname field ends up holding
            // czdid itself.
            str.Append(string.Format("<td><input type='hidden'  name='name' id='czname' value='{0}'/></td>", clspro[0].ProC_ID.ToString()) ?? "");

            #region 增加分页2011-3-11
            int minnum = 1;
            int maxnum = 1;
            // Pages of 10 products: 23 products give 3 pages, and page 2 shows indices 10..19
            // (minnum 11, maxnum 20).
            int maxpage = System.Convert.ToInt32(Math.Ceiling(lstpro.Count / 10.0).ToString());
            int pagein = 1;
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // The page number comes from the request that carries the Ajax call, not from a
                // method argument.
                pagein = int.Parse(HttpContext.Current.Request["page"]);
            }
            if (pagein > maxpage || pagein <= 0)
            {
                pagein = 1;
            }

            //总数大于10的分页
            minnum = (pagein - 1) * 10 + 1;
            // As in ExInfo, the formula already yields 1 on page 1.
            if (pagein == 1)
                minnum = 1;
            maxnum = 10 * pagein;
            if (maxnum > lstpro.Count)
            {
                maxnum = lstpro.Count;
            }
            #endregion

            // With 0 products, maxnum is 0 and the loop writes no rows, so only the header and
            // footer are returned.
            for (int i = minnum - 1; i < maxnum; i++)
            {
                str.Append("<tr height='22px'>");
                // The image URL is SystemicParameter.DummyList with the product's small-image path
                // appended, with nothing in between.
                str.Append("<td><img src=\"" + SystemicParameter.DummyList + lstpro[i].Pro_SmallImages + "\"></td>");
                str.Append("<td>" + lstpro[i].Pro_Name + "</td>");
                str.Append("<td>" + lstpro[i].Pro_ShopPrice + "</td>");
                // The button passes the product id to the client-side xy function, which is the
                // name of the Ajax method below.
                str.Append("<td> <input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='选用' onclick='xy(" + lstpro[i].Pro_ID + ")' /></td>");
                str.Append("</tr>");
            }


            //增加分页
            str.Append("<tr> ");
            // With 0 products this shows a total of 0 pages while the current page reads 1,
            // because of the reset above.
            str.Append("<td colspan='7'> 总共有 <font color=red>" + maxpage + "</font> 页,当前为第 <font color=red>" + pagein + "</font> 页 ");
            // On page 1 the first and previous labels are written as plain text; on the last page,
            // and when there are 0 pages, the next and last labels are plain text.
            if (pagein < 2)
            {
                str.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                // The links go to MessageList.aspx, not to this page, and carry the TypeId of the
                // current request, URL-encoded. Page 3 links to page=1 and page=2.
                str.Append("&nbsp;<a href='MessageList.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + (pagein - 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }

            // maxpage - pagein below 1 means this is the last page. With 3 pages, page 3 gives 0
            // and writes plain text, while page 2 gives 1 and writes links.
            if ((maxpage - pagein) < 1)
            {
                str.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                str.Append("<a href='MessageList.aspx?page=" + (pagein + 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + maxpage.ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            str.Append("</td>");

            str.Append("</tr>");
            str.Append("</table>");

            return str.ToString();
        }

        /// <summary>
        /// 用于返还认为分列表
        /// </summary>
        /// <returns></returns>
        protected string Option(int czdid)
        {
            PelneLor.BLL.Pro_Categories bllpro = new PelneLor.BLL.Pro_Categories();
            StringBuilder str = new StringBuilder();
            PelneLor.Model.Pro_Categories modelcg = new PelneLor.Model.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> lstpro = bllpro.GetListByColumn("ProC_FatherID", czdid);
            //取菜单列表
            if (lstpro.Count > 0)
            {
                // The select's id and name are both "Provinces", which is the element a client
                // script would read to get the chosen brand.
                str.Append(string.Format("<select id=\"Provinces\" name=\"Provinces\" >") ?? "");
                foreach (PelneLor.Model.Pro_Categories model in lstpro)
                {
                    str.Append("<option value=" + model.ProC_ID + ">" + model.ProC_CategroiesName + "</option> ");
                }
                str.Append("</select>");
            }

            return str.ToString();
        }


        [AjaxPro.AjaxMethod()]
        public string xy(int xzid)
        {
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            string sqlstr = "Pro_ID = " + xzid;
            List<PelneLor.Model.Product> lstpro = bll.PjList(sqlstr);
            StringBuilder b = new StringBuilder();
            b.Append(lstpro[0].Pro_ID.ToString());
            b.Append("|");
            b.Append(lstpro[0].Pro_Name);
            b.Append("|");
            // A '|' inside the name would add an extra field to the result, because nothing in it
            // is escaped.
            b.Append(lstpro[0].Pro_ShopPrice);
            return b.ToString();
        }

        //动态绑定列表2011-7-29
        [AjaxPro.AjaxMethod()]
        public string cxh(int lxh, string gjzh, int czdid)
        {
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            //获得查询数据
            StringBuilder str = new StringBuilder();
            str.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            str.Append("<tr><td colspan='7'> 品牌：" + Option(czdid) + " 关键字查询：<input id='Text1' type='text' style = 'width:30px'/><input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='查找' onclick='cz()' /></td></tr>");
            str.Append("<tr class='sTitle'>");
            str.Append("<td>图片</td> ");
            str.Append("<td>名称</td>");
            str.Append("<td>价格</td>");
            str.Append("<td>选用</td>");
            str.Append("</tr>");

            string sqlstr = "";
            // Only an empty string drops the name filter; a null keyword reaches the other branch
            // and becomes LIKE '%%', which matches every name.
            if (gjzh == "")
            {
                // An empty keyword filters on lxh alone. The trailing space has no effect on the
                // query.
                sqlstr = "ProC_FatherID = " + lxh + " ";
            }
            else
            {
                // Single quotes are doubled so the keyword stays inside the SQL string literal.
                sqlstr = "ProC_FatherID = " + lxh + " and Pro_Name like '%" + (gjzh ?? "").Replace("'", "''") + "%'";
            }
            List<PelneLor.Model.Product> lstpro = bll.PjList(sqlstr);

            //分部2011-3-11
            str.Append(string.Format("<td><input type='hidden'  name='name' id='czname' value='{0}'/></td>", czdid.ToString()) ?? "");

            int minnum = 1;
            int maxnum = 1;
            // Same paging rule as xxlist: 10 per page, and an out-of-range page resets to 1.
            int maxpage = System.Convert.ToInt32(Math.Ceiling(lstpro.Count / 10.0).ToString());
            int pagein = 1;
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                pagein = int.Parse(HttpContext.Current.Request["page"]);
            }
            if (pagein > maxpage || pagein <= 0)
            {
                pagein = 1;
            }

            //总数大于10的分页
            minnum = (pagein - 1) * 10 + 1;
            if (pagein == 1)
                minnum = 1;
            maxnum = 10 * pagein;
            if (maxnum > lstpro.Count)
            {
                maxnum = lstpro.Count;
            }


            // Writes the same row markup as xxlist, so the client-side xy call works the same way
            // on both tables.
            for (int i = minnum - 1; i < maxnum; i++)
            {
                str.Append("<tr height='22px'>");
                str.Append("<td><img src=\"" + SystemicParameter.DummyList + lstpro[i].Pro_SmallImages + "\"></td>");
                str.Append("<td>" + lstpro[i].Pro_Name + "</td>");
                str.Append("<td>" + lstpro[i].Pro_ShopPrice + "</td>");
                str.Append("<td> <input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='选用' onclick='xy(" + lstpro[i].Pro_ID + ")' /></td>");
                str.Append("</tr>");
            }

            //增加分页
            str.Append("<tr> ");
            // The footer follows the same rules as xxlist. Page 1 writes the first and previous
            // labels as plain text, and the last page writes next and last as plain text.
            str.Append("<td colspan='7'> 总共有 <font color=red>" + maxpage + "</font> 页,当前为第 <font color=red>" + pagein + "</font> 页 ");
            if (pagein < 2)
            {
                str.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                str.Append("&nbsp;<a href='MessageList.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + (pagein - 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }

            // With 0 matches maxpage is 0, so 0 - 1 is below 1 and the next and last labels are
            // written without links.
            if ((maxpage - pagein) < 1)
            {
                str.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                str.Append("<a href='MessageList.aspx?page=" + (pagein + 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + maxpage.ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            str.Append("</td>");

            str.Append("</tr>");
            str.Append("</table>");

            return str.ToString();
        }
    }
}
