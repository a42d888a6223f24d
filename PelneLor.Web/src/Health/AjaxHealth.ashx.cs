/*
 * HTTP handler that steps a client through one health questionnaire. It loads the record with the
 * given ID and splits its hQ and hA fields on "<|>" into parallel lists of questions and answers.
 * With SHOW "show" it returns answer number NO and a Return button. Otherwise it returns question
 * NO with Yes/No buttons, or the record's conclusion once NO is past the last question. Every
 * fragment gets BeginOrEnd wrappers and a hidden hidNO holding NO, so the client can ask for the
 * next step.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

using PelneLor.Model;	//引入实体类

namespace PelneLor.Web.Health
{
    /// <summary>
    /// AjaxHealth 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AjaxHealth : IHttpHandler
    {
        //业务层
        private PelneLor.BLL.PelneLor_Health B_Health = new PelneLor.BLL.PelneLor_Health();
        /// <summary>
        /// Instance of the Default class, used here for its BeginOrEnd markup.
        /// </summary>
        Default W_Health = new Default();

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            // These locals read any request collection, while the check below requires NO and SHOW
            // in the query string itself.
            string NO = context.Request["NO"];
            // BeginOrEnd is called with this value after the content, and with 2 once at the very
            // end.
            int OK = 1;
            string SHOW = context.Request["SHOW"];

            if ((!string.IsNullOrEmpty(context.Request.QueryString["NO"])) && (!string.IsNullOrEmpty(context.Request.QueryString["SHOW"])))
            {
                //得到当前Question
                int NoCount = int.Parse(context.Request.QueryString["NO"]);

                // ID is parsed with int.Parse, so a missing or non-numeric ID throws.
                List<Model.PelneLor_Health> hlist = getList(context);

                string xs = "";
                string strQ = "";
                string strA = "";
                if (hlist.Count > 0)
                {
                    strQ = hlist[0].hQ;
                    strA = hlist[0].hA;
                }

                // With no record, both strings are empty and split to a single empty element, so
                // allCount is 1.
                string[] aQ = strQ.Split(new string[] { "<|>" }, StringSplitOptions.None);
                string[] aA = strA.Split(new string[] { "<|>" }, StringSplitOptions.None);

                int allCount = aQ.Length;

                #region
                if (context.Request.QueryString["SHOW"] == "show")
                {
                    // NoCount indexes the answers directly, so a NO outside the answer list
                    // throws.
                    xs += aA[NoCount];

                    xs += W_Health.BeginOrEnd(OK);
                    xs += string.Format(@"<input id=""btnSumbit"" type=""button"" value=""返回"" onclick=""Next1({0})"" />", int.Parse(context.Request["ID"]));
                    xs += @"<input id=""btnCancel"" type=""button"" value=""关闭"" onclick=""window.close(); return false;"" />";
                }
                else
                {
                    // With three questions, NO 0 to 2 show a question, and NO 3 gives 3 + 1 > 3
                    // and shows the conclusion. This branch reads hlist[0], so the record must
                    // exist.
                    if (NoCount + 1 > allCount)
                    {
                        xs = hlist[0].hConclusion;

                        xs += W_Health.BeginOrEnd(OK);
                        xs += @"<input id=""btnCancel"" type=""button"" value=""关闭"" onclick=""window.close(); return false;"" />";

                    }
                    else
                    {
                        xs = aQ[NoCount];

                        xs += W_Health.BeginOrEnd(OK);
                        // "Yes" calls Show(ID) to reveal the answer, and "No" calls Next(ID). The
                        // Return button on the answer view calls Next1(ID).
                        xs += string.Format(@"<input id=""btnSumbit"" type=""button"" value=""是"" onclick=""Show({0})"" />", int.Parse(context.Request["ID"]));
                        xs += string.Format(@"<input id=""btnCancel"" type=""button"" value=""否"" onclick=""Next({0})"" />", int.Parse(context.Request["ID"]));                 
                    }
                }

                #endregion

                // hidNO echoes the current index, so the client script knows which question it is
                // on.
                context.Response.Write(xs + string.Format(@"<input id=""hidNO"" type=""hidden"" value=""{0}"" />", NoCount) + W_Health.BeginOrEnd(2));
            }
            else
            {
                context.Response.Write("");
            }
        }

        /// <summary>
        /// 根据ID 获取健康测试基本信息
        /// </summary>
        private List<Model.PelneLor_Health> getList(HttpContext context)
        {
            //业务层
            return B_Health.GetListByColumn("hid", int.Parse(context.Request["ID"]));
        }

        public bool IsReusable
        {
            // Returns false, so the runtime makes a new handler per request and the
            // business-object fields are never shared between requests.
            get
            {
                return false;
            }
        }
    }
}
