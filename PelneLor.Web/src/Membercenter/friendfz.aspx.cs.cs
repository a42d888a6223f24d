/*
 * Builds the member-centre page for adding a friend. Page_Load takes template content (7, 26) and
 * replaces {$ExInfo$} with a form built by ExInfo. The form has a member-name box, a select of the
 * current member's friend groups when any exist, and a confirm button that calls Button1_onclick.
 * ExInfoasd, exposed through AjaxPro with read access to the session, checks and stores the friend
 * record and returns a short status string.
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

using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.DBUtility;

namespace PelneLor.Web.Membercenter
{
    public class friendfz : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            //这句一定要写，否则无法调用
            AjaxPro.Utility.RegisterTypeForAjax(typeof(friendfz));
            // ExInfo is called here as an ordinary method, and its markup is spliced into the
            // template text before writing.
            Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7, 26).Replace("{$ExInfo$}", ExInfo()));
        }
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string ExInfo()
        {
            PelneLor.BLL.Friend bll = new PelneLor.BLL.Friend();
            PelneLor.Model.Friend model = new PelneLor.Model.Friend();
            PelneLor.BLL.HailFellowGroup fellowbll = new PelneLor.BLL.HailFellowGroup();
            PelneLor.Model.HailFellowGroup fellowmodel = new PelneLor.Model.HailFellowGroup();
            PelneLor.BLL.MemberInfo memberInfobll = new PelneLor.BLL.MemberInfo();
            int MemberID = 0;
            try
            { 
                // A missing MemberID converts to 0 and a non-numeric one throws into the empty
                // catch, so either case looks up groups for member 0.
                MemberID = Convert.ToInt32(Session["MemberID"]);
            }
            catch { }
            List<PelneLor.Model.HailFellowGroup> hftablib = fellowbll.GetListByColumn("MemberId", MemberID);

            StringBuilder htStr = new StringBuilder();
            htStr.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            htStr.Append(string.Format("<tr class='TrTitle' height='25'><td height='26' colspan='9' bgcolor='#EEEEEE' >&nbsp;&nbsp; 添加好友</td></tr>", new object[0]));
            htStr.Append(string.Format("<tr><td width='50%'><div align='right'>会员名称：</div></td><td><input id='Text1' width='25%' type='text'/></td></tr>", new object[0]));
            // Without any groups, no select is emitted at all.
            if (hftablib.Count > 0)
            {
                htStr.Append(string.Format("<tr><td width='50%'><div align='right'>选择好友组：</div></td><td> <select id=\"Provinces\" name=\"Provinces\" width='25%' >", new object[0]));
                htStr.Append("<option value='' selected>--请选择--</option>");
                foreach (PelneLor.Model.HailFellowGroup fg in hftablib)
                {
                    htStr.Append("<option value=" + fg.ID + ">" + fg.GroupName + "</option> ");
                }
                htStr.Append("</td></tr>");

            }
            htStr.Append(string.Format("<tr><td colspan='2'><div align='center'><input id='Button1' type='button' value='确定' onclick='return Button1_onclick()' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' /></div></td></tr>", new object[0]));
            htStr.Append("</table>");

            return htStr.ToString();
        }
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]//添加朋友会员
        public string ExInfoasd(string Gid, string htcid)
        {
            PelneLor.BLL.Friend bll = new PelneLor.BLL.Friend();
            PelneLor.Model.Friend model = new PelneLor.Model.Friend();
            // An empty Gid returns "cw" before any lookup; a non-numeric Gid makes Convert.ToInt32
            // throw.
            if (Gid == "")
            {
                return "cw";
            }
            else
            {
                model.GrouuID = Convert.ToInt32(Gid);
                model.FriendName = htcid;
                // Requires MemberName in the session; if it is absent, ToString on null throws.
                model.UserName = HttpContext.Current.Session["MemberName"].ToString();
                // Round-tripping through the short date string drops the time of day, so AddTime
                // is midnight of today.
                model.AddTime = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                PelneLor.BLL.MemberInfo memberInfobll = new PelneLor.BLL.MemberInfo();
                // A "cf" reply means this member already lists a friend with that name, whichever
                // group it is in.
                List<PelneLor.Model.Friend> Fri = bll.GetListByColumn("FriendName", htcid);
                if (Fri.Exists(delegate(PelneLor.Model.Friend f) { return f.UserName == model.UserName; }))
                {
                    return "cf";
                }
                else
                {
                    // The record is created and "good" returned only when a user named htcid
                    // exists; otherwise "over" is returned and nothing is stored.
                    List<PelneLor.Model.UserCommon> membinfo = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", htcid);
                    if (membinfo.Count > 0)
                    {
                        bll.Create(model);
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
}
