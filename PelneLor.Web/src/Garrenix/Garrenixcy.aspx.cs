/*
 * Lists the members of the circle whose ID is in Session["qz"], ten per page. The list is rendered
 * as HTML and substituted for {$ExInfo$} in the template that
 * PelneLor_TemplateReplace.GetAnalysisContent returns. Page_Load writes the result straight to the
 * response.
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

namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixcy : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // xxlist runs before Replace, so the member list is built even if the template lacks
            // the placeholder.
            Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(FunctionActionXml.Garrenix, 6).Replace("{$ExInfo$}", xxlist()));
        }
        /// <summary>
        /// 显示信息列表
        /// </summary>
        /// <returns></returns>
        public string xxlist()
        {
            PelneLor.BLL.GarrenixHy bll = new PelneLor.BLL.GarrenixHy();
            // Session["qz"] must already be set; a missing value makes ToString throw
            // NullReferenceException.
            List<PelneLor.Model.GarrenixHy> resultList = bll.GetListByColumn("GarrenixID", Session["qz"].ToString());
            System.Text.StringBuilder strHTML = new System.Text.StringBuilder();

            strHTML.Append("<div id='pro-top'>");
            strHTML.Append("<ul class='pro-title'><li>圈子成员</li></ul>");
            //分页
            int start = 1;
            int end = 1;
            // Page count is the member count divided by 10, rounded up: 23 members give 3 pages,
            // and 0 members give 0.
            int count = Convert.ToInt32(Math.Ceiling(resultList.Count / 10.0).ToString());
            int page = 1;
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // A value that is not an integer makes int.Parse throw; an absent or empty value
                // keeps page 1.
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            // Out-of-range pages fall back to 1. With no members the count is 0, so page becomes
            // 1, end becomes 0 and no rows are written.
            if (page > count || page <= 0)
            {
                page = 1;
            }
            // Page 3 of 23 members gives start 21 and end 30 clamped to 23, so the loop emits
            // indexes 20 to 22.
            start = (page - 1) * 10 + 1;
            if (page == 1) start = 1;
            end = 10 * page;
            if (end > resultList.Count)
            {
                end = resultList.Count;
            }
            for (int i = start - 1; i < end; i++)
            {
                // Member names are HTML-encoded before insertion.
                strHTML.Append("<ul class='pro-content '><li>成员名称：<a href='#'> " + HttpUtility.HtmlEncode(resultList[i].Member) + "</a></li></ul>");
            }
            strHTML.Append("</div>");
            return strHTML.ToString();
        }
    }
}
