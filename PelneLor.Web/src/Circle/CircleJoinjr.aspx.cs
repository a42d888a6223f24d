/*
 * Renders a circle's page and answers two client calls about joining it. Page_Load fetches a
 * template and replaces its {$InfoList$} placeholder with the HTML from xxlist. xxlist shows the
 * circle record matching the qz_ID query value, then a ten-per-page list of that circle's posts
 * whose links carry page, qz_ID and TypeId forward. ftpd and jrpd are exposed through AjaxPro;
 * both read the member name from session and look up that member's row for the circle. ftpd
 * reports the membership state, while jrpd adds a membership row and raises the circle's member
 * count according to the circle's join mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PelneLor.Web.Circle
{
    public partial class CircleJoinjr : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers this page type with AjaxPro so the AjaxMethod members ftpd and jrpd can be
            // called from client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(CircleJoinjr));
            //调用模板方法
            Response.Write(TemplateAction.TemplateDo.GetAnalysisContent(7, 33).Replace("{$InfoList$}", xxlist()));                        
        }
        /// <summary>
        /// 信息列表
        /// </summary>
        /// <returns></returns>
        public string xxlist()
        {
            //创建xx对象
            BLL.GarrenixRelease gg = new BLL.GarrenixRelease();
            // These are the circle's posts, rows whose GarrenixID column equals the qz_ID query
            // value; this list is what gets paged below.
            List<PelneLor.Model.GarrenixRelease> g = gg.GetListByColumn("GarrenixID", Request["qz_ID"].ToString());

            //创建xx对象
            BLL.GarrenixEstablish gg1 = new BLL.GarrenixEstablish();
            // The circle itself is looked up by ID with the same qz_ID value, and only the first
            // match g1[0] feeds the header table.
            List<PelneLor.Model.GarrenixEstablish> g1 = gg1.GetListByColumn("ID", Request["qz_ID"].ToString());

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            sb.Append("<tr class='TrTitle' height='25'><td height='26' colspan='9' bgcolor='#EEEEEE' >圈子信息</td></tr>");
            // The image path is the stored Picture value appended to the
            // SystemicParameter.DummyList prefix.
            sb.Append("<tr><td width='30%' rowspan='3'><div align='center'><img src=\"" + PelneLor.Common.SystemicParameter.DummyList + g1[0].Picture + "\"></div></td>");
            sb.Append("<td>圈主：" + HttpUtility.HtmlEncode(g1[0].Member) + "</tr>");
            sb.Append("<tr><td>成员：" + g1[0].Number + "发贴：" + g1[0].sticksnumber + "</td></tr>");
            sb.Append("<tr><td>圈子说明：" + HttpUtility.HtmlEncode(g1[0].Briefintroduction) + "</td></tr>");
            // Both buttons pass the circle ID to the client functions jrqz and fbtz.
            sb.Append("<tr><td colspan='2'><div align='center'><input id='Button123' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='加入圈子' onclick='jrqz(" + g1[0].ID + ")'/> <input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='发表帖子' onclick='fbtz(" + g1[0].ID + ")'/></div></td></tr>");
                    sb.Append("</table>");
            
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>帖子</td></tr>");
            sb.Append("<tr class='TrTitle' height='25'>");
            sb.Append("<td>帖子名称</td> ");
            sb.Append("<td>作者</td> ");
            sb.Append("<td>发贴时间</td>");
            sb.Append("<td>点击数</td>");
            sb.Append("</tr>");
            //分页
            int pagecount = Convert.ToInt32(Math.Ceiling(g.Count / 10.0).ToString());  // 共有多少页 
            // pagecount rounds up, so 25 posts give Math.Ceiling(2.5) = 3 pages, and zero posts
            // give 0 pages.
            int btm = 1;
            int top = 1;
            int page = 1;

            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "")
            {
                page = Int32.Parse(System.Web.HttpContext.Current.Request["page"]);
            }
            // Out-of-range requests fall back to page 1. With zero posts pagecount is 0, so every
            // page value resets to 1, top is clipped to 0 and the loop draws no rows.
            if (page > pagecount || page <= 0)
            {
                page = 1;
            }
            // btm is the 1-based first row and top the last row of the page. For example, page 3
            // of 25 posts gives btm 21 and top 30, which is clipped to 25.
            btm = (page - 1) * 10 + 1;
            if (page == 1) btm = 1;
            top = 10 * page;
            if (top > g.Count)
            {
                top = g.Count;
            }
            // The loop converts btm to a 0-based index, so page 3 in the example shows g[20]
            // through g[24].
            for (int i = btm - 1; i < top; i++)
            {
                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                // Each title links to Circlecard.aspx with the post's own ID as qz_ID. Headline
                // and author are HTML-encoded, while time and click count are written as they are.
                sb.Append("<td><a href='Circlecard.aspx?qz_ID=" + g[i].ID + "'> " + HttpUtility.HtmlEncode(g[i].Headline) + "</a></td>");
                    sb.Append("<td>" + HttpUtility.HtmlEncode(g[i].Member) + "</td>");
                sb.Append("<td>" + g[i].Sctime + "</td>");
                sb.Append("<td>" + g[i].Number + "</td>");
                sb.Append("</tr>");
                }
            sb.Append("<tr> ");
            sb.Append("<td colspan='20'> 总共有 <font color=red>" + pagecount + "</font> 页,当前为第 <font color=red>" + page + "</font> 页 ");
            // On page 1 the first and previous labels are plain text rather than links.
            if (page < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                // Links repeat qz_ID and TypeId through QueryValue so the next request shows the
                // same circle and type.
                sb.Append("&nbsp;<a href='" + "CircleJoinjr.aspx?page=1" + "&qz_ID=" + QueryValue(HttpContext.Current.Request["qz_ID"]) + "&TypeId=" + QueryValue(HttpContext.Current.Request["TypeId"]) + "'" + ">首 页</a>&nbsp;&nbsp;&nbsp;<a href='CircleJoinjr.aspx?page=" + (page - 1).ToString() + "&qz_ID=" + QueryValue(HttpContext.Current.Request["qz_ID"]) + "&TypeId=" + QueryValue(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            // When the current page is the last one, or pagecount is 0, next and last are shown as
            // plain text.
            if (pagecount - page < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='" + "CircleJoinjr.aspx?page=" + (page + 1).ToString() + "&qz_ID=" + QueryValue(HttpContext.Current.Request["qz_ID"]) + "&TypeId=" + QueryValue(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='CircleJoinjr.aspx?page=" + pagecount.ToString() + "&qz_ID=" + QueryValue(HttpContext.Current.Request["qz_ID"]) + "&TypeId=" + QueryValue(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Turns a query value into a fragment for the single-quoted href attributes. Null becomes
        /// empty; other text is URL-encoded, and any apostrophe is replaced with %27 so it cannot
        /// end the attribute.
        /// </summary>
        private static string QueryValue(string value)
        {
            return value == null ? string.Empty : HttpUtility.UrlEncode(value).Replace("'", "%27");
        }

        #region 创建加入判断
        /// <summary>
        /// 判断当前会员是否已加入圈子并通过审核
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string ftpd(string BIDh)
        {
            //声明加入控制方法
            BLL.GarrenixHy ge1 = new BLL.GarrenixHy();
            // An unparsable BIDh leaves garrenixId at 0, so the condition below is built from a
            // number rather than from the raw text.
            int garrenixId;
            int.TryParse(BIDh, out garrenixId);
            // The session member name has each apostrophe doubled before it is placed inside the
            // quoted Member comparison.
            string RVc = "GarrenixID = " + garrenixId + " and Member='" + Session["MemberName"].ToString().Replace("'", "''") + "'";//将Request传来的值作为条件                                     
            ge1.GetListtj(RVc);
            // The first matching row decides the result: Pass "1" gives "y", Pass "0" gives "yn",
            // and no row or any other Pass value gives "n".
            List<PelneLor.Model.GarrenixHy> g1 = ge1.GetListtj(RVc);//获取选择的model数据
            //事件处理
            if (g1.Count != 0 && g1[0].Pass == "1")
            {
                return "y";
            }
            else if (g1.Count != 0 && g1[0].Pass == "0")
            {
                return "yn";
            }
            else
                return "n";
        }
        /// <summary>
        /// 加入圈子
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string jrpd(string BIDh)
        {
            //声明加入控制方法
            BLL.GarrenixHy ge1 = new BLL.GarrenixHy();
            int garrenixId;
            int.TryParse(BIDh, out garrenixId);
            string RVc = "GarrenixID = " + garrenixId + " and Member='" + Session["MemberName"].ToString().Replace("'", "''") + "'";//将Request传来的值作为条件                                     
            ge1.GetListtj(RVc);
            List<PelneLor.Model.GarrenixHy> g1 = ge1.GetListtj(RVc);//获取选择的model数据
            //事件处理
            if (g1.Count != 0)
            {
                // Any existing row, approved or pending, returns "y" without writing anything.
                return "y";
            }
            else
            {
                //创建xx对象
                BLL.GarrenixEstablish gg1 = new BLL.GarrenixEstablish();
                // Unlike the lookup above, the circle is fetched with the raw BIDh string, and its
                // Joinaway value picks the join mode.
                List<PelneLor.Model.GarrenixEstablish> g2 = gg1.GetListByColumn("ID", BIDh);

                string gg1Help = g2[0].Joinaway.ToString();
                // Joinaway "0" admits the member at once with Pass "1" and returns "ok". "1"
                // stores Pass "0", the pending state ftpd reports as "yn", and returns "kok". "2"
                // writes nothing and returns "over", and any other value returns an empty string.
                if (gg1Help == "0")
                {
                    //创建model对象
                    PelneLor.Model.GarrenixHy mge = new PelneLor.Model.GarrenixHy();
                    //传值给model对象
                    mge.Member = Session["MemberName"].ToString();
                    mge.Pass = "1"; ;
                    // Converting through ToShortDateString keeps only the date, so the stored time
                    // of day is midnight.
                    mge.Datetime1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    mge.Legalpower = 0;
                    mge.GarrenixID = Convert.ToInt32(BIDh);
                    //注入数据(创建)
                    ge1.Create(mge);
                    //修改人数
                    int num = Convert.ToInt32(g2[0].Number) + 1;
                    // The count is raised by one from the value read before the insert, in both
                    // join modes, so pending members are counted too.
                    gg1.Amend(Convert.ToInt32(BIDh), "Number", num);
                    return "ok";


                }
                else if (gg1Help == "1")
                {
                    //创建model对象
                    PelneLor.Model.GarrenixHy mge = new PelneLor.Model.GarrenixHy();
                    //传值给model对象
                    mge.Member = Session["MemberName"].ToString();
                    mge.Pass = "0";
                    mge.Datetime1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    mge.Legalpower = 0;
                    mge.GarrenixID = Convert.ToInt32(BIDh);
                    //注入数据(创建)
                    ge1.Create(mge);
                    //修改人数
                    int num = Convert.ToInt32(g2[0].Number) + 1;
                    gg1.Amend(Convert.ToInt32(BIDh), "Number", num);
                    return "kok";
                }
                else if (gg1Help == "2")
                {
                    return "over";
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion
    }
}
