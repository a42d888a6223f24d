/*
 * Renders a circle's management page and answers its Ajax calls. On load it writes a template
 * whose {$InfoList$} placeholder is replaced by HTML from xxlist, which shows the circle's record
 * (GarrenixEstablish) and a ten-per-page table of its posts (GarrenixRelease). Three Ajax methods
 * work from the member name in Session["MemberName"]: ftpd reports that member's status in a
 * circle, jrpd joins the member according to the circle's Joinaway value and raises its member
 * count, and sch deletes a post when the member owns the circle or holds Legalpower 1 in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.TemplateAction;
using System.Text;
using PelneLor.Model;
using PelneLor.BLL;
using System.IO;
using PelneLor.Common;
using Discuz.Toolkit;
using PelneLor.DBUtility;

namespace PelneLor.Web.Circle {
    public partial class Circlegl : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {

            // Registering the type lets the page's client script call the members marked
            // AjaxMethod below.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Circlegl));
            // Template 7/33 is fetched and its single placeholder is filled with the circle
            // details and post table.
            Response.Write(TemplateDo.GetAnalysisContent(7, 33).Replace("{$InfoList$}", xxlist()));
        }

        public string xxlist() {
            PelneLor.BLL.GarrenixRelease TR = new PelneLor.BLL.GarrenixRelease();
            // All posts of the circle named by qz_ID; paging below slices this list in memory.
            List<PelneLor.Model.GarrenixRelease> LX = TR.GetListByColumn("GarrenixID", Request["qz_ID"].ToString());

            PelneLor.BLL.GarrenixEstablish TR1 = new PelneLor.BLL.GarrenixEstablish();
            // The circle itself, looked up by the same qz_ID; the code below reads QZ[0] for every
            // detail.
            List<PelneLor.Model.GarrenixEstablish> QZ = TR1.GetListByColumn("ID", Request["qz_ID"].ToString());

            StringBuilder ktoh = new StringBuilder();
            ktoh.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            ktoh.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>圈子信息</td></tr>");
            // The picture path is joined onto SystemicParameter.DummyList to form the image URL.
            ktoh.Append("<tr><td width='30%' rowspan='3'><div align='center'><img src=\"" + SystemicParameter.DummyList + QZ[0].Picture + "\"></div></td>");
            ktoh.Append("<td>圈主：" + HttpUtility.HtmlEncode(QZ[0].Member) + "</tr>");
            ktoh.Append("<tr><td>成员：" + QZ[0].Number + "发贴：" + QZ[0].sticksnumber + "</td></tr>");
            ktoh.Append("<tr><td>圈子说明：" + HttpUtility.HtmlEncode(QZ[0].Briefintroduction) + "</td></tr>");
            // The post button passes the circle ID to the page's fbtz script function.
            ktoh.Append("<tr><td colspan='2'><div align='center'><input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='发表帖子' onclick='fbtz(" + QZ[0].ID + ")'/></div></td></tr>");
            ktoh.Append("</table>");


            ktoh.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            ktoh.Append("<tr class='TrTitle' height='25'>");
            ktoh.Append("<td>帖子名称</td> ");
            ktoh.Append("<td>作者</td> ");
            ktoh.Append("<td>发贴时间</td>");
            ktoh.Append("<td>点击数</td>");
            ktoh.Append("<td>操作</td>");
            ktoh.Append("</tr>");

            // Ten posts per page, rounded up: 23 posts give Ceiling(2.3) = 3 pages, and no posts
            // give 0 pages.
            int pagecount = Convert.ToInt32(Math.Ceiling(LX.Count / 10.0).ToString());
            int pageStart = 1;
            int pageEnd = 1;
            int pageNo = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "") {
                pageNo = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }
            // A missing, zero, negative or too-large page number falls back to page 1; with 0
            // pages every request lands on page 1.
            if (pageNo > pagecount || pageNo <= 0) {
                pageNo = 1;
            }
            // Page 3 gives pageStart 21 and pageEnd 30, which is clamped to 23 when there are 23
            // posts, so indexes 20 to 22 are shown.
            pageStart = (pageNo - 1) * 10 + 1;
            if (pageNo == 1) pageStart = 1;

            pageEnd = 10 * pageNo;
            if (pageEnd > LX.Count) {
                pageEnd = LX.Count;
            }

            // pageStart is 1-based, hence the minus one; with no posts pageEnd is 0 and no rows
            // are written.
            for (int i = pageStart - 1; i < pageEnd; i++) {
                ktoh.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                ktoh.Append("<td><a href='Circlecard.aspx?qz_ID=" + LX[i].ID + "'> " + HttpUtility.HtmlEncode(LX[i].Headline) + "</a></td>");
                ktoh.Append("<td>" + HttpUtility.HtmlEncode(LX[i].Member) + "</td>");
                ktoh.Append("<td>" + LX[i].Sctime + "</td>");
                ktoh.Append("<td>" + LX[i].Number + "</td>");
                // The delete button passes the post ID to the page's sc script function.
                ktoh.Append("<td> <input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='删除' onclick='sc(" + LX[i].ID + ")'/></td>");
                ktoh.Append("</tr>");
            }
            // TypeId is URL-encoded for the query string, then HTML-encoded because it sits inside
            // an href attribute.
            string typeId = HttpUtility.HtmlEncode(HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]));
            ktoh.Append("<tr> ");
            ktoh.Append("<td colspan='20'> 总共有 <font color=red>" + pagecount + "</font> 页,当前为第 <font color=red>" + pageNo + "</font> 页 ");
            // On page 1 the first and previous labels are plain text rather than links.
            if (pageNo < 2) {
                ktoh.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else {
                ktoh.Append("&nbsp;<a href='MessageList.aspx?page=1&TypeId=" + typeId + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + (pageNo - 1) + "&TypeId=" + typeId + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            // On the last page the next and last labels are plain text; with 0 pages, pagecount -
            // pageNo is -1, so this branch is also taken.
            if ((pagecount - pageNo) < 1) {
                ktoh.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else {
                ktoh.Append("<a href='MessageList.aspx?page=" + (pageNo + 1) + "&TypeId=" + typeId + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + pagecount + "&TypeId=" + typeId + "'>尾 页</a>");
            }
            ktoh.Append("</td>");
            ktoh.Append("</tr>");
            ktoh.Append("</table>");
            return ktoh.ToString();

        }
        //分组显示访问结束

        //加入圈判断是否加入开始

        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string ftpd(string BIDh) {

            PelneLor.BLL.GarrenixHy TYN = new PelneLor.BLL.GarrenixHy();
            int garrenixId;
            int.TryParse(BIDh, out garrenixId);
            // The ID is parsed to an int (0 if unparseable) and single quotes in the name are
            // doubled so the name stays inside its SQL string literal.
            string s = "GarrenixID = " + garrenixId + " and Member='" + Session["MemberName"].ToString().Replace("'", "''") + "'";
            TYN.GetListtj(s);
            List<PelneLor.Model.GarrenixHy> skjs = TYN.GetListtj(s);
            // Only the first matching row is checked: Pass "1" gives "y", Pass "0" gives "yn", and
            // no row or any other Pass value gives "n".
            if (skjs.Count != 0 && skjs[0].Pass=="1") {

                return "y";
            }
            else if (skjs.Count != 0 && skjs[0].Pass == "0") {
                return "yn";
            }
            else
                return "n";




        }



        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string jrpd(string BIDh) {

            PelneLor.BLL.GarrenixHy TYN = new PelneLor.BLL.GarrenixHy();
            int garrenixId;
            int.TryParse(BIDh, out garrenixId);
            string s = "GarrenixID = " + garrenixId + " and Member='" + Session["MemberName"].ToString().Replace("'", "''") + "'";
            TYN.GetListtj(s);
            List<PelneLor.Model.GarrenixHy> skjs = TYN.GetListtj(s);
            // Any existing membership row, approved or pending, returns "y" and nothing is
            // created.
            if (skjs.Count != 0) {

                return "y";
            }
            else {
                PelneLor.BLL.GarrenixEstablish TYNX = new PelneLor.BLL.GarrenixEstablish();
                List<PelneLor.Model.GarrenixEstablish> QZJL = TYNX.GetListByColumn("ID", BIDh);
                // Joinaway decides the join: "0" adds an approved member ("ok"), "1" adds a
                // pending one ("kok"), "2" refuses with "over", and any other value returns an
                // empty string.
                string Jg = QZJL[0].Joinaway.ToString();
                if (Jg == "0") {
                    PelneLor.Model.GarrenixHy model = new PelneLor.Model.GarrenixHy();
                    model.Member = Session["MemberName"].ToString();
                    model.Pass = "1";
                    // Round-tripping through the short date string drops the time of day, so the
                    // join date is stored at midnight.
                    model.Datetime1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    model.Legalpower = 0;
                    model.GarrenixID = Convert.ToInt32(BIDh);
                    TYN.Create(model);
                    // The count is raised for pending joins too, and is written back as the value
                    // read above plus one.
                    int i = Convert.ToInt32(QZJL[0].Number) + 1;
                    TYNX.Amend(Convert.ToInt32(BIDh), "Number", i);

                    return "ok";

                }
                else if (Jg == "1") {

                    PelneLor.Model.GarrenixHy model = new PelneLor.Model.GarrenixHy();
                    model.Member = Session["MemberName"].ToString();
                    model.Pass = "0";
                    model.Datetime1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    model.Legalpower = 0;
                    model.GarrenixID = Convert.ToInt32(BIDh);
                    TYN.Create(model);
                    int i = Convert.ToInt32(QZJL[0].Number) + 1;
                    TYNX.Amend(Convert.ToInt32(BIDh), "Number", i);
                    return "kok";
                }
                else if (Jg == "2") {

                    return "over";
                }

                else

                    return "";
            }
        }
        //加入圈判断是否加入结束
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string sch(int id) {
            PelneLor.BLL.GarrenixRelease TR = new PelneLor.BLL.GarrenixRelease();
            // Without a session member name, the check below returns at once and nothing is
            // deleted.
            object name = Session["MemberName"];
            int qzId = Convert.ToInt32(TR.GetId(id).GarrenixID);
            // Deletion is allowed only when the member is the circle's Member or has a GarrenixHy
            // row in that circle with Legalpower 1.
            if (name == null || (new PelneLor.BLL.GarrenixEstablish().GetId(qzId).Member != name.ToString()
                && !new PelneLor.BLL.GarrenixHy().GetListByColumn("GarrenixID", qzId).Exists(h => h.Member == name.ToString() && h.Legalpower == 1)))
                return "";
            TR.Delect(id);


            // Both the refused path and the deleting path return an empty string, so the caller
            // cannot tell them apart.
            return "";
        }
    }
}
