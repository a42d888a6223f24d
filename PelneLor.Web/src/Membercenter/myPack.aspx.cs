/*
 * Lists the session member's favorite products ten per page and lets them be deleted in bulk.
 * Page_Load turns away requests without a member id, then writes the template with
 * {$CollectionList$} replaced by the rows from ContentList. ContentList reads all of the member's
 * favorites with CollectionType 2 and takes the slice for the requested page. For each favorite in
 * that slice, it looks up the product, writes a table row and finally adds a paging footer whose
 * links carry page and TypeId. BetchDel is called through AjaxPro with the checked favorite ids
 * and deletes only those that belong to the member.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using System.Data.SqlClient;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Text;
using System.Collections.Generic;

namespace PelneLor.Web.Membercenter
{
    public class myPack : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            //Ajax注册
            AjaxPro.Utility.RegisterTypeForAjax(typeof(myPack));
            // A missing session value is handed to alert.RedirectUrl; an empty one is cleared, and
            // the request ends through Response.Redirect(..., true).
            if (Session["MemberID"] == null)
            {
                alert.RedirectUrl("../Default.aspx");
            }else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx", true);
                }
            }
            Response.Write(TemplateDo.GetAnalysisContent(7, 4).Replace("{$CollectionList$}", ContentList()));
        }
        #endregion

        #region 查询所有数据
        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <returns>前台Html</returns>
        protected string ContentList()
        {
            StringBuilder html = new StringBuilder();
            if (Session["MemberID"] != null)
            {
                PelneLor.BLL.Favorite fBll = new PelneLor.BLL.Favorite();
                List<PelneLor.Model.Favorite> dr = fBll.GetListByColumn("CollectionType", 2, "CollectionUserID", Session["MemberID"].ToString());
                if (dr.Count > 0)
                {
                    int FromNum = 1, ToNum = 1;

                    // The page count rounds up: 23 favorites give ceil(2.3) = 3 pages.
                    int pagges = Convert.ToInt32(Math.Ceiling(dr.Count / 10.0).ToString());

                    int page = 1;
                    if (Request["page"] != null && Request["page"] != "")
                    {
                        // int.Parse throws on a non-numeric page value; an out-of-range number is
                        // reset to 1 below.
                        page = int.Parse(Request["page"]);
                    }
                    if ((page > pagges) || (page <= 0))
                    {
                        page = 1;
                    }

                    // Example: page 3 of 23 items gives FromNum 21 and ToNum 30, clipped to 23, so
                    // the loop reads indexes 20 to 22.
                    FromNum = (page - 1) * 10 + 1;

                    if (page == 1)
                        FromNum = 1; //第一页起始记录为1
                    ToNum = 10 * page;   //结束记录 = 页数 * 10

                    if (ToNum > dr.Count)    //如果结束记录大于记录总数，则显示到记录总数
                    {
                        ToNum = dr.Count;
                    }

                    // Called before the loop, which reads SystemicParameter.DummyList as the image
                    // path prefix.
                    SystemicParameter.SystemicParameters();

                    for (int j = FromNum - 1; j < ToNum; j++)
                    {
                        PelneLor.BLL.Product pBll = new PelneLor.BLL.Product();
                        System.Collections.Generic.List<PelneLor.Model.Product> ppr = pBll.GetId(Convert.ToInt32(dr[j].CollectionID));
                        // A favorite whose product lookup returns nothing produces no row, so a
                        // page can show fewer than ten.
                        if (ppr.Count > 0)
                        {
                            html.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                            // The checkbox value is the favorite's own ID, not the product id;
                            // BetchDel checks against these.
                            html.Append("<td><input type=\"checkbox\" name=\"checkbox\" value=\"" + dr[j].ID + "\"></td>");
                            html.Append("<td><img src=\"" + SystemicParameter.DummyList + ppr[0].Pro_SmallImages + "\" width='68' height='48'></td>");
                            html.Append("<td><a href=\"../ProductContent_" + dr[j].CollectionID + ".html\" target='_blank'>" + ppr[0].Pro_Name + "</a></td>");
                            html.Append("<td>一口价：" + ppr[0].Pro_ShopPrice + "元</td>");
                            html.Append("<td><span style=\"color:#FF0000\">" + dr[j].CollectionDate + "</span></td>");
                            html.Append("</tr>");
                        }
                    }

                    // If no product on the page was found, the empty message is returned instead
                    // of a pager.
                    if (!string.IsNullOrEmpty(html.ToString()))
                    {
                        //添加分页
                        html.Append("<tr>");
                        html.Append("<td> <a href=\"#\" onclick='javascript:del()'><span style=\"color:#0D62BC\">删除</span></a> </td>");
                        html.Append("<td colspan='4'>");
                        html.Append("总共有 <font color=red>" + pagges + "</font> 页,当前为第 <font color=red>" + page + "</font> 页 ");

                        // First and previous are plain text on page 1.
                        if (page < 2)
                            html.Append("&nbsp;首 页&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
                        else
                            html.Append("&nbsp;<a href='?page=1&TypeId=" + HttpUtility.UrlEncode(Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='?page=" + (page - 1) + "&TypeId=" + HttpUtility.UrlEncode(Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");

                        // Next and last are plain text on the final page.
                        if ((pagges - page) < 1)
                            html.Append("下一页&nbsp;&nbsp;尾 页");
                        else
                            html.Append("<a href='?page=" + (page + 1) + "&TypeId=" + HttpUtility.UrlEncode(Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='?page=" + pagges + "&TypeId=" + HttpUtility.UrlEncode(Request["TypeId"]) + "'>尾 页</a>");

                        html.Append("</td>");
                        html.Append("</tr>");

                        return html.ToString();
                    }
                    else
                    {
                        return "<tr><td colspan='5'>收藏的商品为空。</td></tr>";
                    }
                }
            }
            // Returned both when no member is in session and when the member has no favorites.
            return string.Empty;
        }
        #endregion


        #region 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <returns>T/F</returns>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string BetchDel(string id)
        {
            // Session can be null in an AjaxPro call, so it is checked before indexing.
            object member = HttpContext.Current.Session == null ? null : HttpContext.Current.Session["MemberID"];
            if (member == null || string.IsNullOrEmpty(member.ToString()))
            {
                return string.Empty;
            }
            List<string> ownIds = new List<string>();
            // Collects the favorite ids owned by the member, to filter the requested ids against.
            foreach (PelneLor.Model.Favorite f in new PelneLor.BLL.Favorite().GetListByColumn("CollectionType", 2, "CollectionUserID", member.ToString()))
            {
                ownIds.Add(f.ID.ToString());
            }
            string ids = "";
            // When a comma appears after the first character, the last character is dropped, which
            // strips a trailing comma: "4,7," becomes "4,7".
            if (id.IndexOf(",") > 0)
            {
                ids = id.Substring(0, id.Length - 1);
            }
            else
            {
                ids = id;
            }
            List<string> validIds = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int number;
                // Keeps only parts that parse as integers and belong to the member; the number is
                // reformatted, so " 07" becomes "7" before the comparison.
                if (int.TryParse(part.Trim(), out number) && ownIds.Contains(number.ToString()))
                {
                    validIds.Add(number.ToString());
                }
            }
            if (validIds.Count == 0)
            {
                return string.Empty;
            }
            // Only the filtered, reformatted ids owned by the member reach BatchDelect.
            ids = string.Join(",", validIds.ToArray());
            Communal bll = new Communal();
            bll.BatchDelect("PelneLor_Favorite", "ID", ids);
            // Returns empty in every case, so the client cannot tell whether anything was deleted.
            return string.Empty;
        }
        #endregion
    }
}
