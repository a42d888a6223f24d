/*
 * Admin page that lists return and exchange records from the Backtradingpro business layer in a
 * paged GridView, and offers AjaxPro methods for deleting a record and for testing a string of
 * digits. Page_Load registers the class with AjaxPro on every request but binds the grid only on
 * the first load. BindBackPro reads the page index from the query string, limits it with a PageSet
 * built from the full list, and leaves that PageSet in ps. bpStatu and bpOStatu turn stored
 * numeric codes into the labels shown in the rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using PelneLor.TemplateAction;
using PelneLor.Common;
using Discuz.Toolkit;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Consumer
{
    public class backtradingpro : System.Web.UI.Page
    {
        /// <summary>
        /// Grid filled by BindBackPro, which sets its source, page size, page index and background
        /// color before DataBind.
        /// </summary>
        protected System.Web.UI.WebControls.GridView GridView1;

        #region 属性
        /// <summary>
        /// Business object used by BindBackPro for listing and by ItemDelIt for deleting; a new one
        /// is created for each page instance.
        /// </summary>
        PelneLor.BLL.Backtradingpro bpBll = new PelneLor.BLL.Backtradingpro();
        /// <summary>
        /// Paging state from the last BindBackPro call; it stays null on postbacks, because
        /// BindBackPro is not called then.
        /// </summary>
        public PelneLor.Common.PageSet ps = null;
        #endregion


        #region 函数


        /// <summary>
        /// 普通上下分页.
        /// </summary>
        private void BindBackPro()
        {
            // A missing pageIndex means page 0, the first page.
            int CurrentPage = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (CurrentPage < 0)
            { CurrentPage = 0; }
            // Without an Event parameter the requested index is ignored and the first page is
            // shown, so a paging request must send both Event and pageIndex.
            if (Request["Event"] == null || Request["Event"] == "")
            { CurrentPage = 0; }
            // The whole list is loaded and given to the grid, which shows one page-sized slice of
            // it.
            List<PelneLor.Model.Backtradingpro> bp = bpBll.GetList();

            //绑定GridView.
            GridView1.DataSource = bp;
            ps = new PelneLor.Common.PageSet(bp.Count, PelneLor.Common.PageSet.PageSize, CurrentPage);
            // An index that reaches or passes the last page is pulled back to the last one: with
            // PageCount 3, a request for index 5 or index 2 both give 2.
            if (ps.PageCount <= CurrentPage + 1)
                CurrentPage = ps.PageCount - 1;
            GridView1.PageSize = PelneLor.Common.PageSet.PageSize;
            GridView1.PageIndex = CurrentPage;
            //设置风格.
            if (bp.Count < 1)
                GridView1.BackColor = System.Drawing.Color.White;
            else
                GridView1.BackColor = System.Drawing.Color.FromArgb(93, 143, 178);

            // The page size, page index and color must be set before this call, because DataBind
            // renders with them.
            GridView1.DataBind();
        }
        #endregion

        #region 事件函数
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, postbacks included, so client script can call ItemDelIt
            // and isNumeric.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(backtradingpro));
            if (!Page.IsPostBack)
            {
                // Binding only on the first load leaves the grid to ViewState on postbacks.
                BindBackPro();
            }
        }
        #endregion

        #region AJAX方法

        /// <summary>
        /// 删除退换货信息
        /// </summary>
        /// <param name="id">用英文逗点(,)分隔的多个ID</param>
        [AjaxPro.AjaxMethod]
        public string ItemDelIt(string id)
        {
            string itemId = "";
            // When a comma appears after the first character, the last character is dropped, so
            // the trailing-comma form "12," becomes "12".
            if (id.IndexOf(",") > 0)//要反复删除多个条目时: 
            {
                itemId = id.Substring(0, id.Length - 1);
            }
            else
            {
                itemId = id;
            }

            // Only a value accepted by WebUtility.isNumeric is converted and deleted; any other
            // value leaves the data unchanged.
            if (PelneLor.Common.WebUtility.isNumeric(itemId))
            {
                int Number = System.Convert.ToInt32(itemId);
                // Any failure inside Delete is discarded, so the caller gets an empty string
                // whether or not a row was removed.
                try
                {
                    bpBll.Delete(Number);
                }
                catch { }
            }
            return string.Empty;
        }
        /// <summary>
        /// 数字判断
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public bool isNumeric(string num)
        {
            // An empty string fails at once; after that only ASCII digits match, so "007" gives
            // true while "-1" and "1.5" give false.
            if (num.Length == 0) return false;
            Regex reg = new Regex(@"^[0-9]+$");
            return reg.IsMatch(num);
        }
        #endregion

        /// <summary>
        /// Turns the stored type code into its label: 1 is returning goods and 2 is exchanging
        /// goods; a non-numeric value or any other number gives an empty string.
        /// </summary>
        public string bpStatu(object obj)
        {
            string back = "";
            if (WebUtility.isNumeric(obj))
            {
                int i = System.Convert.ToInt32(obj);
                switch (i)
                {
                    case 1:
                        back = "退商品";
                        break;
                    case 2:
                        back = "换商品";
                        break;



                }

            }
            return back;
        }

        /// <summary>
        /// Maps the processing-stage code to its label: 0 submitted, 1 reviewed, 2 amount adjusted
        /// for return or exchange, 3 goods received with refund or shipment, 4 finished; any other
        /// value gives an empty string.
        /// </summary>
        public string bpOStatu(object obj)
        {
            string back = "";
            if (WebUtility.isNumeric(obj))
            {
                int i = System.Convert.ToInt32(obj);
                switch (i)
                {
                    case 0:
                        back = "提交";
                        break;
                    case 1:
                        back = "审核";
                        break;
                    case 2:
                        back = "退货换货增减金额";
                        break;
                    case 3:
                        back = "查收操作返款邮寄货物";
                        break;
                    case 4:
                        back = "完成";
                        break;

                }

            }
            return back;
        }
    }
}
