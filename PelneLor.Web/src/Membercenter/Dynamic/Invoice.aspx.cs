/*
 * Lets the selling shop of an order register an invoice for it. On first load, or when an Event
 * value is posted, Page_Load reads OrderID from the query string. bindOrderInfo checks that the
 * member is the order's shop seller and fills labels with the order total and the amounts already
 * received, and bindInvoice loads the invoice types. saveInfo_Click later reads those labels and
 * inputs back into an InvoiceItem, so the labels carry the order data across the postback.
 */
using System;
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
using PelneLor.DBUtility;
using Shop.Web.UI;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class Invoice : System.Web.UI.Page
    {
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.InvoiceItem invoBll = new PelneLor.BLL.InvoiceItem();
        PelneLor.BLL.InvoiceManage invoMBll = new PelneLor.BLL.InvoiceManage();
        BasePage bp = new BasePage();
        public string orderId = "";
        /// <summary>
        /// These amounts are set only in bindOrderInfo and live for one request. The save handler
        /// reads label text, not these fields.
        /// </summary>
        decimal orderPrice = 0;//订单总金额
        decimal remiPrice = 0;//已汇款金额
        decimal paymPrice = 0;//已收款金额
        decimal prepPrice = 0;//已付款金额
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        protected void Page_Load(object sender, EventArgs e)
        {
            ExitMemberCenter.ExitDynamic();
            // The client-side confirm returns false on cancel, which stops the button from posting
            // back.
            saveInfo.Attributes.Add("onclick", "if(!confirm('你确定保存发票信息吗？')) return false;");
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                    bindInvoice(DropDownList1);
                }
                else
                {
                    // Without an order id there is nothing to invoice, so the member is sent back
                    // to the order list.
                    Response.Redirect("orderList.aspx");
                }
            }
        }
        private void bindOrderInfo(string orderID)
        {
            List<PelneLor.Model.Orders> orderMod = bll.GetListByColumn("OrderID", orderID);
            PelneLor.Model.RemittanceInfo RemiMod = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymMod = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepMod = prepbll.GetModel(orderId);
            if (orderMod.Count == 1)
            {
                // Only a shop seller (SaleUserType 1) whose SaleUserID equals the session MemberID
                // may continue; the redirect with endResponse true stops the request here. If no
                // single order matches, the labels stay empty.
                if (!(orderMod[0].SaleUserType == 1 && orderMod[0].SaleUserID.ToString() == Session["MemberID"].ToString()))
                {
                    Response.Redirect("orderList.aspx", true);
                }
                orderPrice = Convert.ToDecimal(orderMod[0].FactPrice);
                // A missing payment record counts as 0. For example, an order with a 300
                // remittance and no cash or prepay records shows 300 as received in Label5.
                remiPrice = Convert.ToDecimal(RemiMod != null ? RemiMod.RemittanceMoney : 0);
                paymPrice = Convert.ToDecimal(paymMod != null ? paymMod.GatheringMoney : 0);
                prepPrice = Convert.ToDecimal(prepMod != null ? prepMod.PayoutMoney : 0);
                Label1.Text = orderMod[0].ConsigneeName;
                myuser.Text = orderMod[0].ConsigneeRealName;
                Label3.Text = orderMod[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                TextBox2.Text = orderMod[0].Remark;
                // Pre-fills the invoice content with a fixed header and the order's actual price,
                // which the user can edit before saving.
                TextBox8.Text = string.Format("发票抬头： 我的发票\n商品名称： 商品名称\n发票金额：{0}元", orderPrice);//订单金额
                TextBox10.Text = Session["MemberName"].ToString();//开票人
            }
        }
        private void bindInvoice(DropDownList ddl)
        {
            List<PelneLor.Model.InvoiceManage> invoMList = invoMBll.GetAll();
            ListItem item = null;
            foreach (PelneLor.Model.InvoiceManage invoiceM in invoMList)
            {
                item = new ListItem();
                item.Value = invoiceM.IM_ID.ToString();
                item.Text = invoiceM.IM_Type;
                ddl.Items.Add(item);
            }
        }
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.InvoiceItem invoMod = new PelneLor.Model.InvoiceItem();
            invoMod.OrderID = Label3.Text;
            invoMod.UserName = myuser.Text;
            invoMod.InvoiceDate = getMoneyDate.Date;
            invoMod.InvoiceContent = WebUtility.replaceStr(TextBox8.Text);
            // An empty amount box saves 0. Any other text must parse as a decimal, or
            // decimal.Parse throws before the try block is reached.
            invoMod.InvoiceMoney = decimal.Parse(string.IsNullOrEmpty(TextBox9.Text) ? "0" : TextBox9.Text);
            invoMod.InvoiceName = TextBox10.Text;
            invoMod.InvoiceType = DropDownList1.SelectedItem.Text;
            invoMod.InvoiceNumber = WebUtility.replaceStr(TextBox6.Text);
            invoMod.InvoiceRise = TextBox7.Text;
            invoMod.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            // Stores the comma-joined texts of the checked notification options, not their values.
            invoMod.InformMode = GetInforMode(CheckBoxList1)["txt"];//知会方式
            invoMod.NoteDate = DateTime.Now;
            invoMod.NoteName = Session["MemberName"].ToString();
            bool saved = false;
            try
            {
                invoBll.Add(invoMod);
                saved = true;
            }
            catch (Exception er)
            {
                // On failure the error page is shown and the response ended. finally still runs,
                // but it skips the success page because saved is still false.
                bp.PageError(er.Message, "OrdersInfo.aspx?OrderId=" + Label3.Text);
                Response.End();
            }
            finally
            {
                if (saved)
                {
                    bp.PageRight("发票成功!", "OrdersInfo.aspx?OrderId=" + Label3.Text);
                }
            }
        }
        /// <summary>
        /// Joins the values and the texts of the checked items into two comma-separated strings
        /// under the keys val and txt. With items 1/Email and 3/SMS checked this gives val "1,3"
        /// and txt "Email,SMS". With nothing checked both are empty.
        /// </summary>
        private Dictionary<string, string> GetInforMode(CheckBoxList CbList)
        {
            string sTypeVal = string.Empty;
            string sTypeTxt = string.Empty;
            foreach (ListItem li in CbList.Items)
            {
                if (li.Selected)
                {
                    sTypeVal += li.Value + ",";
                    sTypeTxt += li.Text + ",";
                }
            }
            Dictionary<string, string> DicSource = new Dictionary<string, string>();
            DicSource.Add("val", sTypeVal.TrimEnd(new char[] { ',' }));
            DicSource.Add("txt", sTypeTxt.TrimEnd(new char[] { ',' }));
            return DicSource;
        }
    }
}
