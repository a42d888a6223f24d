/*
 * Renders one funds-detail record of the logged-in member as an HTML table inside a page template.
 * Page_Load first calls ExitMemberCenter.ExitDynamic. On a first load, and only if both Pro_ID and
 * Pro_IDi are in the request, it registers the page with AjaxPro and writes the template with
 * {$InfoList$} replaced by the output of zjmx. zjmx loads the record named by Pro_IDi and
 * redirects unless it belongs to Session["MemberID"]. It then reads that member's names from two
 * further tables and turns the record's numeric codes into text labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
namespace PelneLor.Web.Membercenter.Dynamic
{
    public class fundlook : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks included, before any other step.
            PelneLor.DBUtility.ExitMemberCenter.ExitDynamic();
            if (!Page.IsPostBack)
            {
                // Pro_ID is only checked for presence; only Pro_IDi selects the record. If either
                // value is missing, the page writes nothing.
                if (Request["Pro_ID"] != null && Request["Pro_IDi"] != null)
                {
                    AjaxPro.Utility.RegisterTypeForAjax(typeof(fundlook));
                    Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7, 17).Replace("{$InfoList$}", zjmx()));
                }
            }
        }
        protected string zjmx()
        {
            BLL.UserInAndExp bll = new BLL.UserInAndExp();
            int id;
            // If Pro_IDi is not an integer, TryParse leaves id at 0, so the filter becomes "ID=0".
            // Because id is an int, only a number reaches the where string.
            int.TryParse(Request["Pro_IDi"].ToString(), out id);
            string where = "ID=" + id;
            List<PelneLor.Model.UserInAndExp> userbll = bll.GetList(where);
            // Both sides are compared as strings. Redirect with true ends the response, so the
            // code below runs only for an existing record whose UserID matches the session member.
            if (userbll.Count == 0 || Convert.ToString(userbll[0].UserID) != Convert.ToString(Session["MemberID"]))
            {
                Response.Redirect("Fundsdetail.aspx", true);
            }
            BLL.MemberInfo bllmember = new BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> Memlist = bllmember.GetListByColumn("UID", Session["MemberID"]);
            string username = "";//客户名称
            // If no member row is found, the name stays an empty string.
            if (Memlist.Count > 0)
            {
                username = Memlist[0].cTrueName;
            }
            BLL.UserCommon bllCom = new BLL.UserCommon();
            List<PelneLor.Model.UserCommon> RegisterUser = bllCom.GetListByColumn("UID", Session["MemberID"]);
            string Rusername = "";
            if (RegisterUser.Count > 0)
            {
                Rusername = RegisterUser[0].UserName;
            }
            string RemitJoinModeReturn = "";//汇款方式
            // Any code other than 1, 2 or 3 leaves the label empty.
            if (userbll[0].RemitJoinMode == 1)
            {
                RemitJoinModeReturn = "银行汇款";
            }
            if (userbll[0].RemitJoinMode == 2)
            {
                RemitJoinModeReturn = "虚拟货币";
            }
            if (userbll[0].RemitJoinMode == 3)
            {
                RemitJoinModeReturn = "现金支付";
            }
            string StatusRemit = "";
            // Status 0 shows 确定; any other value shows 不确定.
            if (userbll[0].Status == 0)
            {
                StatusRemit = "确定";
            }
            else
            {
                StatusRemit = "不确定";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr class='TrTitle' height='25'><td height='26' colspan='9' bgcolor='#EEEEEE' >资金明细</td></tr>");
            sb.Append(string.Format("<tr><td>交易时间：" + userbll[0].NoteDate.ToString() + "</td></tr>"));
            // Text from the database is HTML-encoded. The mapped labels and the dates are inserted
            // as they are.
            sb.Append(string.Format("<tr><td>客户名称： " + HttpUtility.HtmlEncode(Rusername) + "</td></tr>"));
            sb.Append(string.Format("<tr><td>用户名： " + HttpUtility.HtmlEncode(username) + "</td></tr>"));
            sb.Append(string.Format("<tr><td>交易方式： " + RemitJoinModeReturn + "</td></tr> "));
            sb.Append(string.Format("<tr><td>币种： 人民币</td></tr>"));
            // incomeAndExpStatus picks the row for the amount. For example, status 1 with amount
            // 500 gives an empty income row and 500 in the expense row. Any other status leaves
            // both rows blank.
            sb.Append(string.Format("<tr><td>收入金额： " + (userbll[0].incomeAndExpStatus.ToString() == "0" ? userbll[0].AdsumMoney.ToString() : "") + "</td></tr>"));
            sb.Append(string.Format("<tr><td >支出金额： " + (userbll[0].incomeAndExpStatus.ToString() == "1" ? userbll[0].AdsumMoney.ToString() : "") + "</td></tr>"));
            sb.Append(string.Format("<tr><td >银行名称： " + HttpUtility.HtmlEncode(userbll[0].RemitJoinBank) + "</td></tr>"));
            sb.Append(string.Format("<tr><td >资金明细状态： " + StatusRemit + "</td></tr>"));
            sb.Append(string.Format("<tr><td>录入者： " + HttpUtility.HtmlEncode(userbll[0].NoteName) + "</td></tr>"));
            sb.Append(string.Format("<tr><td>录入时间： " + userbll[0].NoteDate.ToString() + "</td></tr>"));
            sb.Append(string.Format("<tr><td>备注： " + HttpUtility.HtmlEncode(userbll[0].Remark) + "</td></tr>"));
            sb.Append(string.Format("<tr><td>内部记录： " + HttpUtility.HtmlEncode(userbll[0].BosomNote) + "</td></tr>"));
            // The back button steps back in browser history instead of linking to a fixed page.
            sb.Append(string.Format("<tr><td><input id='Button1' type='button' value='返回' onclick='javascript:history.go(-1)' /></td></tr>"));
            sb.Append("</table>");
            return sb.ToString();
        }


    }
}
