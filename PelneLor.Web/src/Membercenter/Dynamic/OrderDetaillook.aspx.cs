/*
 * Shows one point-coupon note in detail for the logged-in member. Page_Load builds output only on
 * a first request that carries Pro_ID. zjmx then looks the note up by the Pro_IDi number and
 * redirects back to OrderDetail.aspx unless the note belongs to the session's member. Otherwise it
 * renders the note's fields as a table placed into the template's {$InfoList$} placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class OrderDetaillook :System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.DBUtility.ExitMemberCenter.ExitDynamic();
           if (!this.Page.IsPostBack)
            {
                // Only the presence of Pro_ID is tested here; the record itself is chosen by
                // Pro_IDi in zjmx.
                if (Request["Pro_ID"] != null)
                {                  
                    AjaxPro.Utility.RegisterTypeForAjax(typeof(OrderDetaillook));
                    Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7,19).Replace("{$InfoList$}", zjmx()));
                    
                }
            }
        }

        /// <summary>
        /// 输出列表
        /// </summary>
        /// <returns></returns>
        protected string zjmx()
        {
            BLL.UserInfoNote Cpay = new BLL.UserInfoNote();
            int noteId;
            // If Pro_IDi is missing or not a number, noteId stays 0 and the lookup below uses
            // ID=0.
            int.TryParse(Request["Pro_IDi"], out noteId);
            string ord = "ID=" + noteId + " and NoteType = 0";
            List<PelneLor.Model.UserInfoNote> PS = Cpay.GetList(ord);
            // Passing true ends the response on redirect, so the PS[0] accesses below never run
            // for an empty or foreign result.
            if (PS.Count == 0 || Convert.ToString(PS[0].UserID) != Convert.ToString(Session["MemberID"]))
            {
                Response.Redirect("OrderDetail.aspx", true);
            }
            BLL.MemberInfo EXA = new BLL.MemberInfo();
            BLL.UserCommon ACO = new BLL.UserCommon();
            string TicketCount = ""; 

            // A BuckleOrAdd of 1 marks a deduction, so the count is prefixed with 支出. Any other
            // value shows the bare number.
            if (PS[0].BuckleOrAdd.ToString() == "1")
            {
                TicketCount = "支出" + PS[0].TicketCount.ToString();
            }else

            {
                TicketCount = PS[0].TicketCount.ToString();
            }


           StringBuilder sb = new StringBuilder();
           
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr class='TrTitle' height='25'><td height='26' colspan='9' bgcolor='#EEEEEE' >详细记录</td></tr>");
            // The name shown is the cTrueName column from the first row returned for the session's
            // member, not from the note.
            sb.Append(string.Format("<tr><td>用户名：" + EXA.GetId(Session["MemberID"].ToString()).Rows[0]["cTrueName"].ToString() + "</td></tr>"));
            sb.Append(string.Format("<tr><td >点券数： "+ TicketCount + "</td></tr>"));
            sb.Append(string.Format("<tr><td width='100'> 录入者： " + PS[0].NoteName+ "</td></tr>"));
            sb.Append(string.Format("<tr><td width='100'>  录入时间： " + PS[0].NoteDate + "</td></tr>"));
            sb.Append(string.Format("<tr><td width='100'>  备注： " + PS[0].Causation + "</td>  </tr>"));
            sb.Append(string.Format("<tr><td width='100'>  内部记录：" + PS[0].BosomNote + "</td></tr>"));
            sb.Append(string.Format("<tr><td><input id='Button1' type='button' value='返回' onclick='return Button1_onclick()' /></td></tr>"));           
            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
