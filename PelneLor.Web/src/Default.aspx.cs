/*
 * Front page that answers three kinds of request. A form post with Option "ConMain" and an OrderId
 * writes the order and logistics status as plain text. A post with Option "CEswitch" and CE stores
 * CE in a cookie and writes "true" or "false". Any other request writes the page template. The
 * AjaxPro methods return category lists and three sections produced by tp, and handle survey
 * votes. For surveys, a question's QuestionDiscription holds its options as "text,count" entries
 * joined by "|", and each vote reads, rebuilds and saves that whole string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Text;

namespace PelneLor.Web
{
    /// <summary>
    /// 前台内容展现
    /// </summary>
    public partial class Default : System.Web.UI.Page
    {
        SSo_index tp = new SSo_index();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Option and OrderId must both be non-blank. If Option is anything other than
            // "ConMain", the response still ends with no body.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["OrderId"] != null && !Request.Form["OrderId"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                string orderId = Request.Form["OrderId"].Trim();
                if (Option == "ConMain")
                {
                    string strOrderId = Request.Form["OrderId"].Trim();
                    OrderSea(strOrderId);
                }

                // Ending here stops the page, so only the status text is sent and the template is
                // never written.
                Response.End();
            }

            else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["CE"] != null && !Request.Form["CE"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                if (Option == "CEswitch")
                {
                    string setswitchType = Request.Form["CE"].Trim();

                    // The script gets "true" or "false" depending on what setCookie reports.
                    bool sets = PelneLor.Cookies.setCookie("CEswitch",setswitchType);
                    if (sets)
                    {
                        Response.Write("true");
                    }
                    else
                    {

                        Response.Write("false");
                    }
                }
                Response.End();

            }
            else
            {
                // Registration lets script in the rendered page call the [AjaxMethod] members. The
                // whole body comes from GetAnalysisContent rather than the .aspx markup.
                AjaxPro.Utility.RegisterTypeForAjax(typeof(Default));
                Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(1, 1));
            }
        }

        /// <summary>
        /// 产品分类
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string Categral(string strId)
        {
            StringBuilder strAll = new StringBuilder();
            PelneLor.BLL.Pro_Categories bpc = new PelneLor.BLL.Pro_Categories();
            // strId is matched against ProC_FatherID, so the list holds the direct children of
            // that category. No children gives "<ul></ul>".
            List<PelneLor.Model.Pro_Categories> proModel = bpc.GetListByColumn("ProC_FatherID", strId);
            strAll.Append("<ul>");
            foreach (PelneLor.Model.Pro_Categories procModel in proModel)
            {
                strAll.Append("<li>" + procModel.ProC_CategroiesName + "</li>");
            }
            strAll.Append("</ul>");
            return strAll.ToString();
        }

        /// <summary>
        /// 租赁模块方法
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string MainContent()
        {
            return tp.ExInfo();
        }

        /// <summary>
        /// 租赁推荐模块
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string Commend()
        {
            return tp.ExInfopx();
        }

        /// <summary>
        /// 租赁产品类房
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string Categories()
        {
            return tp.ExInfopx1();
        }

        /// <summary>
        /// 调查问卷
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string tpd(int strid, string wz)
        {
            PelneLor.BLL.QuestionList quelist = new PelneLor.BLL.QuestionList();


            // Example value: "Red,3|Blue,5", meaning option Red has 3 votes and Blue has 5.
            string strD = quelist.GetId(strid).QuestionDiscription;

            string[] strdd = strD.Split('|');

            string strdR = "";

            for (int i = 0; i < strdd.Length; i++)
            {
                string str = strdd[i].ToString();

                // wz is a 1-based option position. Example: with "Red,3|Blue,5" and wz "2", i = 1
                // matches, that entry becomes "Blue,6", and "Red,3|Blue,6" is saved. A position
                // outside the list leaves every count unchanged.
                if (Convert.ToInt32(wz) - 1 == i)
                {
                    // Each voted entry must contain a comma followed by an integer. Otherwise the
                    // index or the Convert call throws and nothing is saved.
                    int n = Convert.ToInt32(strdd[i].ToString().Split(',')[1].ToString()) + 1;
                    str = strdd[i].ToString().Split(',')[0].ToString() + "," + n;
                }


                // The first entry starts the string without a separator, and every later entry is
                // added after "|". This rebuilds the same "text,count|text,count" layout.
                if (strdR == "")
                {
                    strdR = str;
                }
                else
                {
                    strdR = strdR + "|" + str;
                }
            }
            // The rebuilt string replaces the stored QuestionDiscription in one Amend call.
            quelist.Amend(strid, "QuestionDiscription", strdR);

            return "ok";
        }

        /// <summary>
        /// 调查问卷 单选
        /// </summary>
        /// <param name="strid"></param>
        /// <param name="wz"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string tpsf(int strid, string wz)
        {
            PelneLor.BLL.QuestionList quelist = new PelneLor.BLL.QuestionList();


            string strD = quelist.GetId(strid).QuestionDiscription;

            string[] strdd = strD.Split('|');

            string strdR = "";

            for (int i = 0; i < strdd.Length; i++)
            {
                string str = strdd[i].ToString();

                // Same counting as tpd: only the entry at 1-based position wz gains one vote.
                if (Convert.ToInt32(wz) - 1 == i)
                {
                    int n = Convert.ToInt32(strdd[i].ToString().Split(',')[1].ToString()) + 1;
                    str = strdd[i].ToString().Split(',')[0].ToString() + "," + n;
                }

                if (strdR == "")
                {
                    strdR = str;
                }
                else
                {
                    strdR = strdR + "|" + str;
                }
            }
            quelist.Amend(strid, "QuestionDiscription", strdR);

            return "ok";
        }

        /// <summary>
        /// 调查问卷 多选
        /// </summary>
        /// <param name="strid"></param>
        /// <param name="wz"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string tpdxs(int strid, string wz)
        {
            PelneLor.BLL.QuestionList quelist = new PelneLor.BLL.QuestionList();


            string strD = quelist.GetId(strid).QuestionDiscription;

            string[] strdd = strD.Split('|');

            // wz holds several 1-based positions separated by commas. Example: "1,3" on
            // "A,0|B,0|C,2" saves "A,1|B,0|C,3".
            string[] strde = wz.Split(',');

            string strdR = "";

            for (int i = 0; i < strdd.Length; i++)
            {
                string str = strdd[i].ToString();
                for (int j = 0; j < strde.Length; j++)
                {
                    if (Convert.ToInt32(strde[j].ToString()) - 1 == i)
                    {
                        int n = Convert.ToInt32(strdd[i].ToString().Split(',')[1].ToString()) + 1;
                        // Each match recomputes from the original strdd[i], so a position listed
                        // twice, such as "1,1", still adds only one vote.
                        str = strdd[i].ToString().Split(',')[0].ToString() + "," + n;
                    }
                }

                if (strdR == "")
                {
                    strdR = str;
                }
                else
                {
                    strdR = strdR + "|" + str;
                }
            }
            quelist.Amend(strid, "QuestionDiscription", strdR);

            return "ok";
        }

        /// <summary>
        /// 调查问卷手动添加
        /// </summary>
        /// <param name="strid"></param>
        /// <param name="wz"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string tphd(int strid, string wz)
        {
            string wzr = wz.Trim();

            string strdR = "";
            if (wzr != "" || wzr != string.Empty)
            {
                PelneLor.BLL.QuestionList quelist = new PelneLor.BLL.QuestionList();
                string strd = "";
                // An empty description starts with the new entry alone; otherwise the entry is
                // added after "|". The stored text is wz as given, not the trimmed wzr.
                if (quelist.GetId(strid).QuestionDiscription == "")
                {
                    strd = wz;
                }
                else
                {
                    strd = quelist.GetId(strid).QuestionDiscription + "|" + wz;
                }
                quelist.Amend(strid, "QuestionDiscription", strd);
                strdR = "ok";
            }
            else
            {
                // "over" is returned when wz is blank, and nothing is saved.
                strdR = "over";
            }
            return strdR;
        }

        #region JSON调用处理区域-----------------------------------------------
        private void OrderSea(string OrderId)
        {
            int count = 0;
            int pageCount = 0;
            PelneLor.BLL.Orders orders = new PelneLor.BLL.Orders();
            // Only the first matching order is used.
            List<PelneLor.Model.Orders> orderList = orders.GetListByColumn("OrderId", OrderId, 1, 1, out count, out pageCount);
            if (orderList.Count > 0)
            {
                // Both status numbers are shown by their enum member names.
                Response.Write("订单状态：" + checkOrderStatu(orderList[0].OrderStatus) + "；物流状态：" + checkOgisticsStatu(orderList[0].OgisticsStatus));
            }
            else
            {
                Response.Write("没有找到此订单!");
            }
        }

        //校验订单状态
        private string checkOrderStatu(object obj)
        {
            string str = string.Empty;
            Type type = typeof(Common.StatuEnum.OrderStatu);
            // A non-numeric status gives an empty string. A number with no matching member makes
            // Enum.GetName return null, which adds nothing to the text.
            bool isnum = WebUtility.isNumeric(obj);
            if (isnum)
            {
                str = System.Enum.GetName(type, obj);
            }
            return str;
        }

        //校验支付状态
        private string checkPaymentStatu(object obj)
        {
            string str = string.Empty;

            Type type = typeof(Common.StatuEnum.PaymentStatu);
            bool isnum = WebUtility.isNumeric(obj);
            if (isnum)
            {
                str = System.Enum.GetName(type, obj);
            }
            return str;
        }

        private string checkOgisticsStatu(object obj)
        {
            string str = string.Empty;

            Type type = typeof(Common.StatuEnum.OgisticsStatus);
            bool isnum = WebUtility.isNumeric(obj);
            if (isnum)
            {
                str = System.Enum.GetName(type, obj);
            }
            return str;
        }
        #endregion
    }
}
