/*
 * Renders one message folder of the logged-in member into a template page, and offers AjaxPro
 * calls to move a message to the trash or delete it. Page_Load sends a visitor with no MemberID,
 * or an empty one, to ../Default.aspx. On first load with a TypeId query, it substitutes the table
 * from ManagesInfo for {$InfoList$}. ManagesInfo titles and fills the table by folder, pages it
 * ten rows at a time, and calls UserStr for each recipient name. GiftDel and Del first ask
 * OwnsMessage whether the ID appears in any of the member's folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Web.UI;
using AjaxPro;
using PelneLor.BLL;
using PelneLor.TemplateAction;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter
{
    public class MessageList : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        #region Load
        protected void Page_Load(object sender, EventArgs e)
        {

             // Response.Redirect called with only a URL ends the response. The code below
             // therefore runs only for a member with a non-empty ID.
             if(Session["MemberID"]==null)
            {
                Response.Redirect("../Default.aspx");
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    // The empty value is cleared from the session before the redirect.
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx");
                }
            }

            Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Membercenter.MessageList));
            if (!IsPostBack)
            {
                if (Request.QueryString["TypeId"] != null && Request.QueryString["TypeId"] != string.Empty)
                {
                    Response.Write(TemplateDo.GetAnalysisContent(7,12).Replace("{$InfoList$}", ManagesInfo(Request.QueryString["TypeId"].ToString())));
                }
            }

        }
        #endregion
        #region 管理 主体
        protected string ManagesInfo(string TypeId)
        {
            StringBuilder ManagesInfo = new StringBuilder();
            ManagesInfo.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
         

            string title = "";//赋值
            // Reads TypeId from the query again; Page_Load passes that same value in as the
            // parameter.
            string t = Request.QueryString["TypeId"].ToString();//条件
            // 0 is drafts, 1 is inbox, 2 is sent and 3 is trash. Any other value leaves the title
            // empty.
            if (t == "0")
            {
                title= "草稿箱";
            }
            if (t == "1")
            {
                title = "收件箱";
            }
            if (t == "2")
            {
                title = "发件箱";
            }
            if (t == "3")
            {
                title = "废件箱";
            }

            ManagesInfo.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>" + title + "</td></tr>");

            ManagesInfo.Append("<tr class='TrTitle' height='25'>");
            ManagesInfo.Append("<td>选择</td>");
            ManagesInfo.Append("<td>短消息主题</td>");
            ManagesInfo.Append("<td>发件人</td>");
            ManagesInfo.Append("<td>收件人</td>");
            ManagesInfo.Append("<td>发送日期</td>");
            ManagesInfo.Append("<td>已读</td>");
            ManagesInfo.Append("<td>操作</td>");
            ManagesInfo.Append("</tr>");

            PelneLor.BLL.Shortnews bll = new PelneLor.BLL.Shortnews();
            // Loads the folder for the member ID. For drafts and sent items, this list is replaced
            // by one filtered on the sender name held in MemberName and on NM_Appearance. Those
            // two folders therefore need MemberName in the session, or ToString throws.
            List<PelneLor.Model.Shortnews> li = bll.GetAll(Convert.ToInt32(TypeId), Convert.ToInt32(System.Web.HttpContext.Current.Session["MemberID"]));

            if (TypeId == "2" || TypeId=="0") {
                li= bll.GetListByColumns("NM_Addresser", System.Web.HttpContext.Current.Session["MemberName"].ToString(), "NM_Appearance", TypeId);
            }
            
            int i = 1;
            int q = 1;
            // Uses ten-row paging: 23 messages give 3 pages, and page 3 shows list indexes 20 to
            // 22. An out-of-range or non-positive page falls back to 1.
            int totalpage = Convert.ToInt32(Math.Ceiling(li.Count / 10.0).ToString());
            int page = 1;

            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }

            if (page > totalpage || page <= 0)
            {
                page = 1;
            }

            i = (page - 1) * 10 + 1;

            if (page == 1) i = 1;

            q = 10 * page;

            if (q > li.Count)
            {
                q = li.Count;
            }
            for (int x = i - 1; x < q; x++)
            {
                ManagesInfo.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
               
                // Each checkbox is named InfoID and carries the message ID as its value.
                ManagesInfo.Append("<td><input name=\"InfoID\" type=\"checkbox\" value=\"" + li[x].NM_ID + "\" /></td>");
                ManagesInfo.Append("<td><a href='MessageLook.aspx?xxid=" + li[x].NM_ID + "'>" + li[x].NM_Headline + "</a></td>");
                ManagesInfo.Append("<td>" + li[x].NM_Addresser + "</td>");
                ManagesInfo.Append("<td>" + UserStr(li[x].NM_MemberID) + "</td>");
                ManagesInfo.Append("<td>" + Convert.ToDateTime(li[x].NM_SendoutTime).ToString("yyyy-MM-dd") + "</td>");
                // A read flag of 0 shows as unread, and any other value shows as read.
                ManagesInfo.Append("<td>" + ((li[x].NM_Read.ToString() == "0" ? "未读" : "已读")) + "</td>");
                // Messages already in the trash, where NM_Appearance is 3, call the client
                // function del. All other messages call Mdelete.
                ManagesInfo.Append("<td><a href=\"#\" onclick=\"" + (li[x].NM_Appearance.ToString() == "3" ? "del" : "Mdelete") + "(" + li[x].NM_ID + ")\"> 删除</a></td>");
                ManagesInfo.Append("</tr>");






            }

            ManagesInfo.Append("<tr> ");

            ManagesInfo.Append("<td colspan='7'> 总共有 <font color=red>" + totalpage + "</font> 页,当前为第 <font color=red>" + page + "</font> 页 ");

            // The paging links keep the current TypeId, so the same folder stays selected.
            if (page < 2)
            {
                ManagesInfo.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                ManagesInfo.Append("&nbsp;<a href='MessageList.aspx?page=1&TypeId=" + Request["TypeId"] + "'>首 页</a>&nbsp;&nbsp;&nbsp;" +
                              "<a href='MessageList.aspx?page=" + (page - 1) + "&TypeId=" + Request["TypeId"] + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }

            if (totalpage - page < 1)
            {
                ManagesInfo.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                ManagesInfo.Append("<a href='MessageList.aspx?page=" + (page + 1) + "&TypeId=" + Request["TypeId"] + "'>下一页</a>&nbsp;&nbsp;&nbsp;" +
                                "<a href='MessageList.aspx?page=" + totalpage + "&TypeId=" + Request["TypeId"] + "'>尾 页</a>");
            }
            ManagesInfo.Append("</td>");

           

            ManagesInfo.Append("</tr>");
            ManagesInfo.Append("</table>");
            return ManagesInfo.ToString();
        }
        #endregion
        /// <summary>
        /// Returns the UserName of the first UserCommon row whose UID matches, or an empty string
        /// when there is none.
        /// </summary>
        protected string UserStr(int Strid)
        {
            string Str = "";
            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> dt = bll.GetListByColumn("UID", Strid);
            if (dt.Count > 0)
            {
                Str = dt[0].UserName;
            }
            return Str;
        }

        /// <summary>
        /// Checks folders 0 to 3, first by member ID and then by sender name, and returns true on
        /// the first listing that contains id. With no MemberID in the session it returns false. A
        /// miss costs up to eight list queries.
        /// </summary>
        private bool OwnsMessage(int id)
        {
            object mid = System.Web.HttpContext.Current.Session["MemberID"];
            object name = System.Web.HttpContext.Current.Session["MemberName"];
            if (mid == null || string.IsNullOrEmpty(mid.ToString())) return false;
            PelneLor.BLL.Shortnews bll = new PelneLor.BLL.Shortnews();
            for (int t = 0; t <= 3; t++)
            {
                if (bll.GetAll(t, Convert.ToInt32(mid)).Any(m => m.NM_ID == id)) return true;
                if (name != null && bll.GetListByColumns("NM_Addresser", name.ToString(), "NM_Appearance", t.ToString()).Any(m => m.NM_ID == id)) return true;
            }
            return false;
        }

        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string GiftDel(int id)
        {
            // A message not found in the member's folders is left untouched. The result is empty
            // in either case.
            if (!OwnsMessage(id)) return string.Empty;
            PelneLor.BLL.Shortnews Shortnews = new PelneLor.BLL.Shortnews();
            PelneLor.Model.Shortnews Shortnews1 = new PelneLor.Model.Shortnews();
            Shortnews1.NM_ID = id;
            // Sets NM_Appearance to 3, the trash folder value, and saves it through Amenddel.
            Shortnews1.NM_Appearance = 3;
            Shortnews.Amenddel(Shortnews1);

            return string.Empty;
        }

        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string Del(int id)
        {
            if (!OwnsMessage(id)) return string.Empty;
            PelneLor.BLL.Shortnews Shortnews = new PelneLor.BLL.Shortnews();
            PelneLor.Model.Shortnews Shortnews1 = new PelneLor.Model.Shortnews();
            Shortnews1.NM_ID = id;
            // Only NM_ID is set on the model passed to Delect.
            Shortnews.Delect(Shortnews1);

            return string.Empty;
        }

    }
}
