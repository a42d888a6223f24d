/*
 * Lists the orders sold by the logged-in member, twenty per page, and answers a posted delete
 * request for comma-separated order IDs. A posted Option/ID pair is treated as a command: the page
 * handles it, writes a short text reply and ends the response without rendering. Otherwise the
 * first request loads page one, and each pager change reloads the chosen page through StartLoad.
 * The remaining public and protected methods are formatters the list markup calls per row to turn
 * IDs and status codes into names, invoice marks and a paid total.
 */
using AjaxPro;
using CustomControls;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using static PelneLor.Common.StatuEnum;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.Web.Admin.Control;
using PelneLor.Web.Admin.Orders;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class OrderList : System.Web.UI.Page
    {
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.OrderInvoice bllInv = new PelneLor.BLL.OrderInvoice();
        protected void Page_Load(object sender, EventArgs e)
        {
            ExitMemberCenter.ExitDynamic();
            AjaxPro.Utility.RegisterTypeForAjax(typeof(orderList));
            // The handler is attached on every request, including postbacks, so a page change
            // raised by the navigator reaches StartLoad.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string actiontype = Request.Form["Option"].Trim();
                if (actiontype == "del")
                {
                    string id = Request.Form["ID"].Trim();
                    del(id);
                } 
                // Ends the response for any command post, even one whose Option is not del, so the
                // client gets only the text written by del or an empty reply.
                Response.End();
            }
            else if (!IsPostBack)
            {
                StartLoad(1);
            }
        }
        protected void PageNavigator1_PageChange(Object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }
        /// <summary>
        /// 开始加载数据
        /// </summary>
        protected void StartLoad(int PageIndex)
        {
            int RecordCount;
            int PageCount;
            // Filters on SaleUserID equal to the session's MemberID and SaleUserType 1, with a
            // page size of 20; the query also returns the total record and page counts that drive
            // the navigator.
            List<PelneLor.Model.Orders> eslist = bll.GetListByColumn("SaleUserID", Session["MemberID"], "SaleUserType", 1, PageIndex, 20, out RecordCount, out PageCount);
            this.PageNavigator1.PageCount = PageCount;
            this.PageNavigator1.PageIndex = PageIndex;
            this.PageNavigator1.RecordCount = RecordCount;
            this.MembersOrderList.DataSource = eslist;
            this.MembersOrderList.DataBind();
        }
        protected void DataList1_ItemCommand(Object source, RepeaterCommandEventArgs e)     
        {
        }   
        /// <summary>
        /// 根据用户id读取用户名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserName(Object UserID)
        {
            string userName = "";
            // A non-numeric ID returns an empty string without querying; otherwise the first
            // matching account's UserName is used, or an empty string if none match.
            if (!WebUtility.isNumeric(UserID))
            {
                return userName;
            }
            PelneLor.BLL.UserCommon userBLL = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> userMod = userBLL.GetListByColumn("UID", UserID);
            if (userMod.Count > 0)
            {
                userName = userMod[0].UserName;
            }

            return userName;
        }
        /// <summary>
        /// Same pattern as UserName but reads cTrueName from the member profile, so an ID with no
        /// profile yields an empty string.
        /// </summary>
        protected string UserReal(Object UserID)
        {
            string userName = "";
            if (!WebUtility.isNumeric(UserID))
            {
                return userName;
            }
            PelneLor.BLL.MemberInfo userBLL = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> userMod = userBLL.GetListByColumn("UID", UserID);
            if (userMod.Count > 0)
            {
                userName = userMod[0].cTrueName;
            }

            return userName;
        }
        public string checkOrderStatu(object obj)
        {
            string Statu = string.Empty;
            Type enumType = typeof(OrderStatu);
            bool b = WebUtility.isNumeric(obj);
            if (b)
            {
                // Enum.GetName maps the numeric code to the OrderStatu member name; a value with
                // no matching member gives null, and non-numeric input gives an empty string.
                Statu = Enum.GetName(enumType, obj);
            }
            return Statu;
        }
        public string checkPaymentStatu(object obj)
        {
            string statu = string.Empty;
            Type enumType = typeof(PaymentStatu);
            bool b = WebUtility.isNumeric(obj);
            if (b)
            {
                statu = Enum.GetName(enumType, obj);
            }
            return statu;
        }
        public string checkOgisticsStatu(object obj)
        {
            string statu = string.Empty;
            Type enumType = typeof(OgisticsStatus);
            bool b = WebUtility.isNumeric(obj);
            if (b)
            {
                statu = Enum.GetName(enumType, obj);
            }
            return statu;
        }
        /// <summary>
        /// 检查发票
        /// </summary>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public string checkInv(string OrderId)
        {
            PelneLor.BLL.OrderInvoice orderBll = new PelneLor.BLL.OrderInvoice();
            List<PelneLor.Model.OrderInvoice> orderMod = orderBll.GetListByColumn("OrderID",OrderId);
            if (orderMod.Count > 0)
            {
                return "√";
            }
            else
                return "<span style='color:red'>×</span>";
        }
        /// <summary>
        /// 检查发票
        /// </summary>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public string checkInvoice(string OrderId)
        {
            string strInvoice = string.Empty;
            PelneLor.BLL.InvoiceItem itemBll = new PelneLor.BLL.InvoiceItem();
            List<PelneLor.Model.InvoiceItem> itemMod = itemBll.GetListByColumn("OrderID", OrderId);
            if (itemMod.Count > 0)
            {
                strInvoice = "√";
            }
            else
            {
                strInvoice = "<span style='color:red'>×</span>";
            }
            return strInvoice;
        }
        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="sid"></param>
        private void del(string sid)
        {
            // Each non-empty ID is deleted only when an order with that ID and the session member
            // as SaleUserID exists; IDs owned by others are skipped and not counted. Example:
            // "A1,,B2" with only A1 owned deletes A1 and reports 1.
            string[] sidarr = sid.Split(',');
            int total = sidarr.Length;
            int total1 = 0;
            for (int i = 0; i < sidarr.Length; i++)
            {
                if (!sidarr[i].Trim().Equals(""))
                {
                    // Any exception is swallowed so that one failing ID does not stop the rest;
                    // that ID is simply left out of the count.
                    try
                    {
                        int rc, pc;
                        List<PelneLor.Model.Orders> own = bll.GetListByColumn("OrderID", sidarr[i].Trim(), "SaleUserID", Session["MemberID"], 1, 1, out rc, out pc);
                        if (own == null || own.Count == 0) continue;
                        bll.Delect(sidarr[i]);
                        total1++;
                    }
                    catch { }
                }
            }
            // The reply starts with the deleted count followed by a percent sign, then a message
            // repeating the count.
            Response.Write("" + total1 + "%成功删除" + total1 + "条新闻！");
        }
        /// <summary>
        /// Adds the remittance, payment and prepayment amounts recorded for the order, treating a
        /// missing record as 0; for example, 300 remitted, nothing received and 200 prepaid gives
        /// "500".
        /// </summary>
        protected string Payment(string orderId)
        {
            PelneLor.BLL.RemittanceInfo RemiBll = new PelneLor.BLL.RemittanceInfo();
            PelneLor.BLL.PaymentMoney paymBll = new PelneLor.BLL.PaymentMoney();
            PelneLor.BLL.PrepayMoney prepBll = new PelneLor.BLL.PrepayMoney();
            PelneLor.Model.RemittanceInfo RemiMod = RemiBll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymMod = paymBll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepMod = prepBll.GetModel(orderId);
            decimal remiPrice = Convert.ToDecimal(RemiMod != null ? RemiMod.RemittanceMoney : 0);
            decimal paymPrice = Convert.ToDecimal(paymMod != null ? paymMod.GatheringMoney : 0);
            decimal prepPrice = Convert.ToDecimal(prepMod != null ? prepMod.PayoutMoney : 0);

            return (remiPrice + paymPrice + prepPrice).ToString();
        }
        protected void AddBtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("OrderAdd.aspx", true);
        }
    }
}
