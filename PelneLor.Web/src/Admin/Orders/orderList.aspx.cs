/*
 * Shows orders 20 to a page in the OrderList repeater, and gives the row template helper methods
 * that turn user IDs, status numbers and order IDs into display text. Page_Load checks the read
 * permission first and hooks up the navigator's page-change event. It then either handles a posted
 * "Option"/"ID" delete request or, on the first GET, binds page 1. A delete request gets a
 * plain-text reply from del and the response ends there. Paging postbacks rebind through
 * PageNavigator1_PageChange and StartLoad with the chosen page index.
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
using PelneLor.Common;
using PelneLor.Web.Admin.Control;

using Shop.Web.UI;
using PowerTree;
using PowerTree.PowerPanel;

namespace PelneLor.Web.Admin.Orders
{
    public partial class orderList : System.Web.UI.Page
    {
        private PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        private PelneLor.BLL.OrderInvoice bllInv = new PelneLor.BLL.OrderInvoice();
     
        private BasePage bp =null;

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(orderList));
            // 在此处放置用户代码以初始化页面
            if (!PowerPass.isPass("006001000", PowerType.Read))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Handlers added in code are not kept between requests, so this line must run on every
            // request, postbacks included, or page clicks would never reach
            // PageNavigator1_PageChange.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);
            // A delete request needs both form fields present and non-blank. Any other Option
            // value still falls through to Response.End and sends back an empty body.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                if (option == "del")
                {
                    if (!PowerPass.isPass("006001003", PowerType.Delete))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
                    }
                    else
                    {
                        // ID holds a comma-separated list of order IDs, which del splits.
                        string sids = Request.Form["ID"].Trim();
                        del(sids);
                    }
                }
                // Ending here skips rendering, so the caller receives only the text del wrote and
                // none of the page markup.
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Binds only on the first GET. On a postback the repeater keeps its rows from view
                // state, and page changes rebind through the navigator event.
                StartLoad(1);
            }
              
        }
      
        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
             StartLoad(PageIndex);
        }

        protected void StartLoad(int PageIndex)
        {
             int total=0;
             int pageSize=0;
             // Requests one page of 20 rows. The first out value is the total record count, and
             // the second, held in pageSize, is used as the navigator's page count.
             List<PelneLor.Model.Orders> list = bll.GetAll(PageIndex, 20, out total, out pageSize);
             PageNavigator1.PageCount = pageSize;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = total;
            OrderList.DataSource = list;
            OrderList.DataBind();
        }

        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
           
        }

        protected string UserName(object UserID)
        {
            // Returns an empty string without querying when the ID is not numeric, and also when
            // no UserCommon row has that UID. Otherwise it returns the first match's UserName. The
            // lookup runs once for every row that calls it.
            string name = "";
            if (!PelneLor.Common.WebUtility.isNumeric(UserID)) { return name; }
            PelneLor.BLL.UserCommon user = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> user_item = user.GetListByColumn("UID", UserID);
            if (user_item.Count > 0)
            {
                name = user_item[0].UserName;
            }
            return name;
        }

        /// <summary>
        /// 获取真实姓名用来判断是否已注册
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserReal(object UserID)
        {
            // Follows the same lookup as UserName but against MemberInfo, returning cTrueName. A
            // member with no MemberInfo row therefore yields an empty string.
            string name = "";
            if (!PelneLor.Common.WebUtility.isNumeric(UserID)) { return name; }
            PelneLor.BLL.MemberInfo user = new  PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> user_item = user.GetListByColumn("UID", UserID);
            if (user_item.Count > 0)
            {
                name = user_item[0].cTrueName;
            }
            return name;
        }

        public string checkOrderStatu(object obj)
        {
            string re = string.Empty;
            Type t = typeof(PelneLor.Common.StatuEnum.OrderStatu);
            bool flag = WebUtility.isNumeric(obj);
            if (flag)
            {
                // Enum.GetName returns the name of the OrderStatu member whose value equals obj,
                // or null when no member has that value. Non-numeric input skips the call and
                // gives an empty string.
                re = Enum.GetName(t, obj);
            }
            return re;
        }

        public string checkPaymentStatu(object obj)
        {
            string re = string.Empty;
            Type t = typeof(PelneLor.Common.StatuEnum.PaymentStatu);
            bool flag = WebUtility.isNumeric(obj);
            if (flag)
            {
                // Same mapping as checkOrderStatu, but against PaymentStatu.
                re = Enum.GetName(t, obj);
            }
            return re;   
        }

        /// <summary>
        /// 货运状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkOgisticsStatu(object obj)
        {
            string re = string.Empty;
            Type t = typeof(PelneLor.Common.StatuEnum.OgisticsStatus);
            bool flag = WebUtility.isNumeric(obj);
            if (flag)
            {
                // Same mapping as checkOrderStatu, but against OgisticsStatus.
                re = Enum.GetName(t, obj);
            }
            return re;   
        }

        //发票状态官过时
        public string checkInv(string OrderId)
        {
            // Returns a check mark when any OrderInvoice row has this OrderID, otherwise a red
            // cross as raw HTML. The template has to output the result without encoding for the
            // colour to show.
            PelneLor.BLL.OrderInvoice invoice = new PelneLor.BLL.OrderInvoice();
            List<PelneLor.Model.OrderInvoice> oi = invoice.GetListByColumn("OrderID", OrderId);
            if (oi.Count > 0)
            {
                return "√";
            }
            else
                return "<span style='color:red'>×</span>";
        }
        //发票

        public string checkInvoice(string OrderId)
        {
            string strCheck = string.Empty;
            PelneLor.BLL.InvoiceItem invoice = new PelneLor.BLL.InvoiceItem();
            // Same check-or-cross result as checkInv, but looks for InvoiceItem rows with the
            // OrderID.
            List<PelneLor.Model.InvoiceItem> ii = invoice.GetListByColumn("OrderID", OrderId);
            if (ii.Count > 0)
            {
                strCheck = "√";
            }
            else
            {
                strCheck ="<span style='color:red'>×</span>";
            }
            return strCheck;
        }

        protected string Payment(string orderId)
        {
            PelneLor.BLL.RemittanceInfo ri = new PelneLor.BLL.RemittanceInfo();
            PelneLor.BLL.PaymentMoney pm = new PelneLor.BLL.PaymentMoney();
            PelneLor.BLL.PrepayMoney prm = new PelneLor.BLL.PrepayMoney();

            PelneLor.Model.RemittanceInfo _ri = ri.GetModel(orderId);
            PelneLor.Model.PaymentMoney _pm = pm.GetModel(orderId);
            PelneLor.Model.PrepayMoney _prm = prm.GetModel(orderId);
            // Each of the three sources adds 0 when it has no record for the order. For example, a
            // remittance of 100, no PaymentMoney record and a prepay payout of 50 give "150".
            decimal money_Ri = Convert.ToDecimal(_ri != null ? _ri.RemittanceMoney : 0);
            decimal money_Pm = Convert.ToDecimal(_pm != null ? _pm.GatheringMoney : 0);
            decimal money_Prm = Convert.ToDecimal(_prm != null ? _prm.PayoutMoney : 0);
            return (money_Ri + money_Pm + money_Prm).ToString();
        }

        private void del(string sid)
        {
            PelneLor.BLL.LineItem litem = new PelneLor.BLL.LineItem();
            // One model is reused for every ID, and only OrderId changes between iterations.
            PelneLor.Model.LineItem model = new PelneLor.Model.LineItem();
            // Blank pieces are skipped, so "12,,15" leads to two delete attempts.
            string[] strArray = sid.Split(',');
            int Count = strArray.Length;
            int ds = 0;
            for (int i = 0; i < strArray.Length; i++)
            {
                if (!strArray[i].Trim().Equals(""))
                {
                    try
                    {
                        model.OrderId = strArray[i];
                        // Deletes the order's line items first and then the order itself. If
                        // either call throws, the loop moves on to the next ID without counting
                        // this one.
                        litem.Delect(model);
                        bll.Delect(strArray[i]);
                        ds++;
                    }
                    catch { continue; }
                }
            }
            // Writes the success count, a "%" separator, then a message that repeats the count.
            // Two deletions give "2%" followed by the message text.
            Response.Write(ds + "%成功删除" + ds + "条订单！");
        }

        protected void AddBtn_Click(object sender, EventArgs e)
        {
            // Passing true ends the response after the redirect, so nothing more of this request
            // runs.
            Response.Redirect("OrderAdd.aspx", true);
        }
    }
}
