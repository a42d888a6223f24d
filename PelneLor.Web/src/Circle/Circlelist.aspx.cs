/*
 * Renders the member's circle page by loading template (7, 32) and replacing {$InfoList$} with
 * markup from xxlist, then writing it straight to the response. xxlist builds two tables of 10
 * rows per page: circles whose Member equals the session member name, and circles the member has
 * joined. The Legalpower of the member's first GarrenixHy record picks which page each joined
 * circle links to. Two AjaxPro methods serve the row buttons: GiftDel deletes an owned circle
 * together with its membership rows, and GiftDel1 deletes one membership row and lowers the
 * circle's member count. Everything depends on Session["MemberName"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
using PelneLor.TemplateAction;
using System.Text;

namespace PelneLor.Web.Circle
{
    public class Circlelist : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registering the type lets the page's client script call the methods marked
            // AjaxMethod below.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Circlelist));

            Response.Write(TemplateDo.GetAnalysisContent(7, 32).Replace("{$InfoList$}", xxlist()));

            
        
        }
        public string xxlist()
        {
          
            PelneLor.BLL.GarrenixEstablish Yxsh=new BLL.GarrenixEstablish();
            PelneLor.BLL.GarrenixHy yxs=new BLL.GarrenixHy();
            // Only the first matching row is used. szz stays empty when the member has no rows,
            // which makes the joined-circle links use the non-"1" branch.
            List<PelneLor.Model.GarrenixHy> yml = yxs.GetListByColumn("Member",Session["MemberName"].ToString());
            String szz = "";
            if (yml.Count > 0)
            {
                szz = yml[0].Legalpower.ToString();
            }
          List<PelneLor.Model.GarrenixEstablish> yModel = Yxsh.GetListByColumn("Member", Session["MemberName"].ToString());
            StringBuilder sb = new StringBuilder();
            sb.Append("<tr><td width='100'>按圈子名称搜索：<input type='text'  name='ss' id='ssname'/><input id='Button76' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='搜索' onclick='ssl()'/></td><td><input id='Button3' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='创建圈子' onclick='cjqz()'/></td></tr>");
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>&nbsp;&nbsp; 我的小圈子</td></tr>");
            sb.Append("<tr class='TrTitle' height='25'>");
            sb.Append("<td>圈子名</td> ");
            sb.Append("<td>最后更新时间</td>");
            sb.Append("<td>成员数</td>");
            sb.Append("<td>主题数</td>");
            sb.Append("<td>操作</td>");
            sb.Append("</tr>");
            int startCount = 1;
            int endCount = 1;
            // Ten rows per page, so 23 circles give ceil(2.3) = 3 pages and 0 circles give 0
            // pages.
            int PageCount = Convert.ToInt32(Math.Ceiling(yModel.Count / Convert.ToDouble(10)).ToString());
            int PageIndex = 1;
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // int.Parse throws on a non-numeric "page" value, and that exception is not caught
                // here.
                PageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }

            
            // With no circles, PageCount is 0, so any page number resets to 1 and the row loop
            // below renders nothing.
            if (PageIndex > PageCount || PageIndex <= 0)
            {
                PageIndex = 1;//当输入的页数大于总页数时替换成第一页
            }
            // For example, page 3 with 23 circles gives startCount 21 and endCount 30, clamped to
            // 23, so the loop runs i = 20..22 and shows 3 rows.
            startCount = (PageIndex - 1) * 10 + 1;
            if (PageIndex == 1) startCount = 1;
            endCount = 10 * PageIndex;
            if (endCount > yModel.Count)
            {
                endCount = yModel.Count;
            }

            //Model显示
            for (int i = startCount - 1; i < endCount; i++)
            {
                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                sb.Append("<td>" + HttpUtility.HtmlEncode(yModel[i].Garrenixname) + "</td>");
                sb.Append("<td>" + yModel[i].Datetime + "</td>");
                sb.Append("<td>" + yModel[i].Number + "</td>");
                sb.Append("<td>" + yModel[i].sticksnumber + "</td>");
                // Every action button receives the circle's ID and hands it to the client
                // functions Mdelete, gl, cygl and tzgl.
                sb.Append("<td> <input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='删除' onclick='Mdelete(" + yModel[i].ID + ")'/> <input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='修改' onclick='gl(" + yModel[i].ID + ")'/> <input id='Button1s' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='成员管理' onclick='cygl(" + yModel[i].ID + ")'/> <input id='Buttond1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='帖子管理' onclick='tzgl(" + yModel[i].ID + ")'/></td>");
              
                sb.Append("</tr>");
            }

            //分页
            sb.Append("<tr> ");
            sb.Append("<td colspan='7'> 总共有 <font color=red>" + PageCount + "</font> 页,当前为第 <font color=red>" + PageIndex + "</font> 页 ");
            // On page 1, "first" and "previous" are plain text. On later pages they link to
            // MessageList.aspx, carrying the URL-encoded TypeId.
            if (PageIndex < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                sb.Append("&nbsp;<a href='" + "MessageList.aspx?page=1" + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='" + "MessageList.aspx?page=" + (PageIndex - 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            // "Next" and "last" become links only while PageIndex is below PageCount.
            if (PageCount - PageIndex < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='" + "MessageList.aspx?page=" + (PageIndex + 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='" + "MessageList.aspx?page=" + PageCount.ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("</table>");
            

            //-------------------------我加入的
  string str = "b.Member ='" + Session["MemberName"].ToString().Replace("'", "''") + "'";

            
            // The filter is passed as a raw condition on the b.Member column, with single quotes
            // in the member name doubled.
            List<PelneLor.Model.GarrenixEstablish> yModelj = Yxsh.GetListtj(str);
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>&nbsp;&nbsp; 我参加的小圈子</td></tr>");
            sb.Append("<tr class='TrTitle' height='25'>");
            sb.Append("<td>圈子名</td> ");
            sb.Append("<td>最后更新时间</td>");
            sb.Append("<td>成员数</td>");
            sb.Append("<td>主题数</td>");
            sb.Append("<td>操作</td>");
            sb.Append("</tr>");
            int PageCount1 = Convert.ToInt32(Math.Ceiling(yModelj.Count / Convert.ToDouble(10)).ToString());

            // The same "page" parameter drives the joined table. The check at 249 compares it
            // against PageCount of the owned table. If it exceeds this table's count, endCount
            // clamps to yModelj.Count and no rows are shown.
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                PageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }
            if (PageIndex > PageCount || PageIndex <= 0)
            {
                PageIndex = 1;//当输入的页数大于总页数时替换成第一页
            }
            startCount = (PageIndex - 1) * 10 + 1;
            if (PageIndex == 1) startCount = 1;
            endCount = 10 * PageIndex;
            if (endCount > yModelj.Count)
            {
                endCount = yModelj.Count;
            }

            //Model显示
            for (int i = startCount - 1; i < endCount; i++)
            {
                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                // A Legalpower of "1" links to Circlegl.aspx, and any other value links to
                // CircleJoinjr.aspx. Both links pass the circle's SL as qz_ID.
                if (szz == "1")
                {
                    sb.Append("<td><a href='Circlegl.aspx?qz_ID=" + yModelj[i].SL + "'> " + HttpUtility.HtmlEncode(yModelj[i].Garrenixname) + "</a></td>");
                }
                else
                {
                    sb.Append("<td><a href='CircleJoinjr.aspx?qz_ID=" + yModelj[i].SL + "'> " + HttpUtility.HtmlEncode(yModelj[i].Garrenixname) + "</a></td>");
                }
               
                
                sb.Append("<td>" + yModelj[i].Datetime + "</td>");
                sb.Append("<td>" + yModelj[i].Number + "</td>");
                sb.Append("<td>" + yModelj[i].sticksnumber + "</td>");
                // Both the membership row ID and the circle's SL are passed to the client function
                // tcdel.
                sb.Append("<td> <input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='退出圈子' onclick='tcdel(" + yModelj[i].ID + "," + yModelj[i].SL + ")'/></td>");
                sb.Append("</tr>");
            }

            //分页
            sb.Append("<tr> ");
            sb.Append("<td colspan='7'> 总共有 <font color=red>" + PageCount1 + "</font> 页,当前为第 <font color=red>" + PageIndex + "</font> 页 ");
            if (PageIndex < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                sb.Append("&nbsp;<a href='" + "MessageList.aspx?page=1" + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='" + "MessageList.aspx?page=" + (PageIndex - 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            if (PageCount1 - PageIndex < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='" + "MessageList.aspx?page=" + (PageIndex + 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='" + "MessageList.aspx?page=" + PageCount1.ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("</table>");

            return sb.ToString();
        }
        /// <summary>
        /// Returns without changes unless a session member exists and matches the Member of circle
        /// id. If so, it deletes the circle via Delect and its member rows via Delectq, using the
        /// same id. The result is always empty, so the caller cannot tell whether anything was
        /// removed.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string GiftDel(int id)
        {
            PelneLor.BLL.GarrenixEstablish Yxsh = new BLL.GarrenixEstablish();
            if (Session["MemberName"] == null || Yxsh.GetId(id).Member != Session["MemberName"].ToString()) return string.Empty;
            Yxsh.Delect(id);
            PelneLor.BLL.GarrenixHy yx = new BLL.GarrenixHy();
            yx.Delectq(id);

            return string.Empty;


        }

        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string GiftDel1(int id,int slh)
        {
           
                // id is a GarrenixHy membership row and slh a circle ID. The row must belong to
                // the session member before it is deleted.
                PelneLor.BLL.GarrenixHy Yxsh = new BLL.GarrenixHy();
                if (Session["MemberName"] == null || Yxsh.GetId(id).Member != Session["MemberName"].ToString()) return string.Empty;
                Yxsh.Delect(id);

                PelneLor.BLL.GarrenixEstablish yx = new BLL.GarrenixEstablish();
                // The count is lowered only when positive, so it never drops below zero: 5 becomes
                // 4, and 0 stays 0.
                if(Convert.ToInt32(yx.GetId(slh).Number)>0)
                {
                    int n=Convert.ToInt32(yx.GetId(slh).Number) - 1;

                    // Writes the decremented value into the circle's Number column.
                    yx.Amend(slh, "Number", n);
                }
              
        
            return string.Empty;


        }




    }
}
