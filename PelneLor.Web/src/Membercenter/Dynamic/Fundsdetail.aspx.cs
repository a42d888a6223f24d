/*
 * Builds the logged-in member's fund transaction list as an HTML table and writes it into a
 * template page at the {$InfoList$} placeholder. Page_Load fetches the template and calls
 * ManagesInfo. ManagesInfo loads every UserInAndExp record for the session MemberID, picks a
 * ten-row window from the page request value, and calls Users for each row to label its transfer
 * mode. The paging links at the bottom carry the page number and the URL-encoded TypeId request
 * value back to this page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using AjaxPro;
using PelneLor.BLL;
using PelneLor.TemplateAction;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class Fundsdetail : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

            Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Membercenter.Dynamic.Fundsdetail));
            // GetAnalysisContent returns the template text, so the whole response body is that
            // text with the list markup substituted in.
            Response.Write(TemplateDo.GetAnalysisContent(7,16).Replace("{$InfoList$}", ManagesInfo()));
        }

        #region 管理 主体
        protected string ManagesInfo()
        {
            StringBuilder ManagesInfo = new StringBuilder();
            ManagesInfo.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            ManagesInfo.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>资金明细</td></tr>");
            ManagesInfo.Append("<tr class='TrTitle' height='25'>");
            ManagesInfo.Append("<td>交易时间</td> ");
            ManagesInfo.Append("<td>客户名称</td>");
            ManagesInfo.Append("<td>交易方式</td>");
            ManagesInfo.Append("<td>收入金额</td>");
            ManagesInfo.Append("<td>支出金额</td>");
            ManagesInfo.Append("<td>汇入银行</td>");
            ManagesInfo.Append("<td>备注/说明</td>");
            ManagesInfo.Append("<td>操作</td>");
            ManagesInfo.Append("</tr>");

            PelneLor.BLL.UserInAndExp bll = new PelneLor.BLL.UserInAndExp();
            // The filter string matches UserID against the session MemberID. If MemberID is not in
            // the session, ToString throws before any markup is produced.
            string idc = "UserID=" + System.Web.HttpContext.Current.Session["MemberID"].ToString() + "";
            List<PelneLor.Model.UserInAndExp> li = bll.GetList(idc);

            int i = 1;
            int q = 1;
            // Pages hold ten rows, rounded up: 23 records give 3 pages, and an empty list gives 0
            // pages.
            int totalpage = Convert.ToInt32(Math.Ceiling(li.Count / 10.0).ToString());
            int page = 1;

            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "")
            {
                // A non-numeric page value makes int.Parse throw a FormatException.
                page = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }

            // An out-of-range or non-positive page falls back to page 1. With no records totalpage
            // is 0, so every request shows page 1.
            if (page > totalpage || page <= 0)
            {
                page = 1;
            }

            // i is the 1-based first row and q the last row, clipped to the list size. For 23
            // records, page 2 shows rows 11 to 20 and page 3 shows rows 21 to 23.
            i = (page - 1) * 10 + 1;

            if (page == 1) i = 1;

            q = 10 * page;

            if (q > li.Count)
            {
                q = li.Count;
            }

            // x runs over the 0-based list indexes i-1 through q-1. When the list is empty, q is 0
            // and no data rows are written.
            for (int x = i - 1; x < q; x++)
            {
                ManagesInfo.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");

                ManagesInfo.Append("<td>" + Convert.ToDateTime(li[x].NoteDate.ToString()) + "</td>");
                ManagesInfo.Append("<td>" + li[x].namej + "</td>");
                // Users receives this record's ID and looks the record up again to read its
                // transfer mode.
                ManagesInfo.Append("<td>" + Users(Convert.ToInt32(li[x].ID)) + "</td>");
                // The amount goes in the income column when incomeAndExpStatus is 0 and in the
                // expense column when it is 1. Any other status leaves both columns blank.
                ManagesInfo.Append("<td>" + ((li[x].incomeAndExpStatus.ToString() == "0" ? li[x].AdsumMoney.ToString() : "")) + "</td>");
                ManagesInfo.Append("<td>" + (((li[x].incomeAndExpStatus.ToString() == "1" ? li[x].AdsumMoney.ToString() : ""))) + "</td>");
                ManagesInfo.Append("<td>" + li[x].RemitJoinBank + "</td>");
                ManagesInfo.Append("<td>" + li[x].Remark + "</td>");
                // The view link passes the record's owner as Pro_ID and the record itself as
                // Pro_IDi.
                ManagesInfo.Append("<td> <a href= \"fundlook.aspx?Pro_ID="+li[x].UserID+"&Pro_IDi="+li[x].ID+"\"> 查看</a> </td>");
                ManagesInfo.Append("</tr>");

            }

            ManagesInfo.Append("<tr> ");


            ManagesInfo.Append("<td colspan='7'> 总共有 <font color=red>" + totalpage + "</font> 页,当前为第 <font color=red>" + page + "</font> 页 ");


            // On page 1, the first-page and previous-page labels are plain text rather than links.
            if (page < 2)
            {
                ManagesInfo.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                ManagesInfo.Append("&nbsp;<a href='Fundsdetail.aspx?page=1&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;" +
                              "<a href='Fundsdetail.aspx?page=" + (page - 1) + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }

            // On the last page, or when there are zero pages, the next-page and last-page labels
            // are plain text.
            if (totalpage - page < 1)
            {
                ManagesInfo.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                ManagesInfo.Append("<a href='Fundsdetail.aspx?page=" + (page + 1) + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;" +
                                "<a href='Fundsdetail.aspx?page=" + totalpage + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            ManagesInfo.Append("</td>");



            ManagesInfo.Append("</tr>");
            return ManagesInfo.ToString();
        }
        #endregion

        /// <summary>
        /// Maps the record's RemitJoinMode to a label: 1 is bank remittance, 2 is virtual currency
        /// and 3 is cash payment. Any other value yields an empty string.
        /// </summary>
        protected string Users(int GroupId)
        {
            string proStr = "";
            PelneLor.BLL.UserInAndExp bll = new PelneLor.BLL.UserInAndExp();
            if (bll.GetModel(GroupId).RemitJoinMode.ToString() == "1")
            {
                proStr = "银行汇款";
            }
            if (bll.GetModel(GroupId).RemitJoinMode.ToString() == "2")
            {
                proStr = "虚拟货币";
            }
            if (bll.GetModel(GroupId).RemitJoinMode.ToString() == "3")
            {
                proStr = "现金支付";
            }
            return proStr;
        }


    }
}
