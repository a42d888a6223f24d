/*
 * Serves the friend-group form through AjaxPro. Page_Load writes template 7/24 and registers the
 * class so client script can call ExInfo and ExInfoasd. ExInfo returns the form markup, either
 * empty for a new group or filled with an existing name. ExInfoasd saves the form, returning
 * "good" on success or "over" when the name is already taken.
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
namespace PelneLor.Web.Membercenter
{
    public class Addfriend : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {


            AjaxPro.Utility.RegisterTypeForAjax(typeof(Addfriend));
            Response.Write(TemplateDo.GetAnalysisContent(7, 24));
        }
        [AjaxPro.AjaxMethod]
        public string ExInfo(string strid)
        {

            PelneLor.BLL.HailFellowGroup hfg = new PelneLor.BLL.HailFellowGroup();
            StringBuilder sb = new StringBuilder();
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr class='TrTitle' height='25'><td height='26' colspan='9' bgcolor='#EEEEEE' >&nbsp;&nbsp; 添加组</td></tr>");
            if (strid == null)
            {
                sb.Append(string.Format("<tr><td width='50%'><div align='right'>名称：</div></td><td><input type='text'  name='name' id='name' value='{0}'/></td></tr>", "") ?? "");
            }
            else
            {
                // Looks the group up by its name. At least one match is needed, since hfginfo[0]
                // throws on an empty list. The name is HTML-encoded before it goes into the value
                // attribute.
                List<PelneLor.Model.HailFellowGroup> hfginfo = hfg.GetListByColumn("GroupName", strid);
                sb.Append(string.Format("<tr><td width='50%'><div align='right'>名称：</div></td><td><input type='text'  name='name' id='name' value='{0}'/></td></tr>", HttpUtility.HtmlEncode(hfginfo[0].GroupName)) ?? "");
            }
            sb.Append(string.Format("<tr><td colspan='2'><div align='center'><input id='Button1' type='button' value='确定' onclick='return Button1_onclick()' class='btn' /></div></td></tr>") ?? "");
            sb.Append("</table>");
            return sb.ToString();

           
        }
        /// <summary>
        /// Session read access is requested because ExInfoasd reads Session["MemberID"], which must
        /// be set or ToString throws.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string ExInfoasd(string nameh,string htcid)
        {

            PelneLor.BLL.HailFellowGroup hfg = new PelneLor.BLL.HailFellowGroup();
            PelneLor.Model.HailFellowGroup hfgss = new PelneLor.Model.HailFellowGroup();
            hfgss.GroupName = nameh;
            hfgss.MemberId = Convert.ToInt32(Session["MemberID"].ToString ());
            // Converting through the short date string drops the time, so CreateDate holds
            // midnight of the current day.
            hfgss.CreateDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
          int  h;
            if (htcid != null)
            {
                // The duplicate check filters only on GroupName and not on MemberId, so a name
                // used by any member returns "over".
                if (hfg.GetListByColumn("GroupName", nameh).Count == 0)
                {
                    // Among the groups named htcid, this picks the one owned by the current
                    // member. If there is none, Find returns null and reading ID throws.
                    h = Convert.ToInt32(hfg.GetListByColumn("GroupName", htcid).Find(g => g.MemberId == hfgss.MemberId).ID.ToString());
                    hfg.Amend(h, "GroupName", nameh);
                    return "good";
                }
                else 
                {
                     return "over"; 
                }

            }
            else
            {
                // With no htcid, a new group is created for the session member once the name
                // passes the same duplicate check.
                if (hfg.GetListByColumn("GroupName", nameh).Count == 0)
                {
                    hfg.Create(hfgss);
                    return "good";
                }
                else 
                {
                    return "over"; 
                }
            }

        }
    }
}
