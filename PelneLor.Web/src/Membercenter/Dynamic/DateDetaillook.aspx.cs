/*
 * Renders a read-only detail view of one member note record with NoteType 2 that belongs to the
 * logged-in member, inside a page template. Page_Load writes the template after replacing its
 * {$InfoList$} placeholder with the HTML table that zjmx builds. That table shows the note's
 * fields, the member's user name and a signed count text. A note that is missing or belongs to
 * another member redirects to DateDetail.aspx instead.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class DateDetaillook : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.DBUtility.ExitMemberCenter.ExitDynamic();
            if (Request["Pro_ID"] != null)
            {

                AjaxPro.Utility.RegisterTypeForAjax(typeof(DateDetaillook));
                // The whole response body is the template text with the placeholder swapped in.
                // zjmx is evaluated as the argument before Write runs, so its redirect ends the
                // request before anything is written.
                Response.Write(TemplateDo.GetAnalysisContent(7, 17).Replace("{$InfoList$}", zjmx()));
            }

        }
        protected string zjmx()
        {
            PelneLor.BLL.UserInfoNote usernew = new PelneLor.BLL.UserInfoNote();
            // Convert.ToInt32 makes the query value a number before it is spliced into the filter.
            // A missing value converts to 0, so the filter then asks for ID=0.
            string StrTO = "ID=" + Convert.ToInt32(Request["Pro_IDi"]) + " and NoteType = 2";
            List<PelneLor.Model.UserInfoNote> usernewListInfo = usernew.GetList(StrTO);
            // Redirect with endResponse true stops the request. The [0] reads below therefore only
            // run when a record exists and its UserID equals the session MemberID, compared as
            // strings.
            if (usernewListInfo.Count == 0 || Convert.ToString(usernewListInfo[0].UserID) != Convert.ToString(Session["MemberID"]))
            {
                Response.Redirect("DateDetail.aspx", true);
            }

            PelneLor.BLL.MemberInfo member = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.UserCommon ucommon = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> ucommonInfo = ucommon.GetListByColumn("UID", Session["MemberID"]);
            string username = "";
            if (ucommonInfo.Count == 1)
            {
                username = ucommonInfo[0].UserName;
            } 
            string zjs="";
            // BuckleOrAdd of 1 puts the decrease word before the count, and any other value the
            // increase word. For example, BuckleOrAdd 1 with TicketCount 5 gives 减少5.
            if (usernewListInfo[0].BuckleOrAdd.ToString() == "1")
            {
                zjs = "减少" + usernewListInfo[0].TicketCount.ToString();
            }
            else
            {
                  zjs = "增加" + usernewListInfo[0].TicketCount.ToString();
                 
            }
            
            

            StringBuilder sb = new StringBuilder();
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr class='TrTitle' height='25'><td height='26' colspan='9' bgcolor='#EEEEEE' >详细记录</td></tr>");
            sb.Append(string.Format("<tr><td >用户名： " + username + "</td></tr>") ?? "");
            sb.Append(string.Format("<tr><td>日期： " + zjs + "</td></tr>") ?? "");
            sb.Append(string.Format("<tr><td> 录入者： " + usernewListInfo[0].NoteName + "</td></tr>") ?? "");
            sb.Append(string.Format("<tr><td>  录入时间： " + usernewListInfo[0].NoteDate + "</td></tr>") ?? "");
            sb.Append(string.Format("<tr><td >  备注：" + usernewListInfo[0].Causation + "</td></tr>") ?? "");
            sb.Append(string.Format("<tr><td >  内部记录： " + usernewListInfo[0].BosomNote + "</td></tr>") ?? "");
            sb.Append(string.Format("<tr><td></td><td><input id='Button1' type='button' class='btn' value='返回' onclick='javascript:history.go(-1)' /></td></tr>") ?? "");
            sb.Append("</table>");
            return sb.ToString();


        }
    }
}
