/*
 * Records an invoice for an order. Page_Load checks the add-invoice permission and puts a confirm
 * dialog on the save button. On first load it shows the order, its amount paid so far, a prefilled
 * invoice text and the invoice types from InvoiceManage. saveInfo_Click builds an InvoiceItem from
 * the form, adds it, and redirects to the success page or, after an exception, to the error page.
 * The amounts here are plain fields used only for display while binding; they are not kept for the
 * postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using Shop.Web.UI;
using PowerTree;
using System.Collections.Generic;
namespace PelneLor.Web.Admin.Orders
{
    public partial class invoice : System.Web.UI.Page
    {
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.InvoiceItem invoBll = new PelneLor.BLL.InvoiceItem();
        PelneLor.BLL.InvoiceManage invoMBll = new PelneLor.BLL.InvoiceManage();
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        /// <summary>
        /// The order id survives postbacks in ViewState and reads as an empty string until set.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        /// <summary>
        /// These four amounts start at 0 on every request; only bindOrderInfo fills them.
        /// </summary>
        private decimal orderPrice = 0;
        private decimal remiPrice = 0;
        private decimal paymPrice = 0;
        private decimal prepPrice = 0;
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //权限检查
            if (!PowerPass.isPass("003003002", PowerPanel.PowerType.Add))
            {
                // Without the permission, PageError shows the message with a link back to the
                // admin index page.
                bp = new BasePage();
                bp.PageError("对不起，你没有开发票的权限！", "../index.aspx");
            }
            // A client-side confirm; answering no returns false, so the form is not posted and
            // saveInfo_Click does not run.
            saveInfo.Attributes.Add("onclick", "if(!confirm('你确定保存发票信息吗？')) return false;");
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                if (!String.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    // The query value passes through replaceStr before lookup.
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                    bindInvoice(DropDownList1);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        private void bindOrderInfo(string orderID)
        {
            // Unlike the bank payment page, the amount shown here comes from FactPrice.
            List<PelneLor.Model.Orders> order = bll.GetListByColumn("OrderID", orderID);
            PelneLor.Model.RemittanceInfo remitInfo = Remibll.GetModel(orderID);
            PelneLor.Model.PaymentMoney paymInfo = paymbll.GetModel(orderID);
            PelneLor.Model.PrepayMoney prepInfo = prepbll.GetModel(orderID);
            // Only a single matching order fills the page; otherwise the labels stay empty.
            if (order.Count == 1)
            {
                orderPrice = Convert.ToDecimal(order[0].FactPrice);
                // A missing payment record of any kind counts as 0.
                remiPrice = Convert.ToDecimal(remitInfo != null ? remitInfo.RemittanceMoney : 0);
                paymPrice = Convert.ToDecimal(paymInfo != null ? paymInfo.GatheringMoney : 0);
                prepPrice = Convert.ToDecimal(prepInfo != null ? prepInfo.PayoutMoney : 0);
                Label1.Text = order[0].ConsigneeName;
                myuser.Text = order[0].ConsigneeRealName;
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + order[0].UserId;
                Label3.Text = order[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                TextBox2.Text = order[0].Remark;
                // Prefills a template with a placeholder title and item name and the order amount,
                // e.g. 120.50 gives "发票金额：120.50元".
                TextBox8.Text = string.Format("发票抬头： 我的发票\n商品名称： 商品名称\n发票金额：{0}元", orderPrice);
                // The invoice issuer name defaults to the signed-in admin.
                TextBox10.Text = AdministrorManager.Get().AdminName;
            }
        }

        /// <summary>
        /// 绑定发票类型
        /// </summary>
        /// <param name="ddl"></param>
        private void bindInvoice(DropDownList ddl)
        {
            // Each invoice type becomes an item with IM_ID as value and IM_Type as text;
            // saveInfo_Click stores the text.
            List<PelneLor.Model.InvoiceManage> invoList = invoMBll.GetAll();
            ListItem item = null;
            foreach (PelneLor.Model.InvoiceManage invoModel in invoList)
            {
                item = new ListItem();
                item.Value = invoModel.IM_ID.ToString();
                item.Text = invoModel.IM_Type;
                ddl.Items.Add(item);
            }
        }

        /// <summary>
        /// Reads the order id back from Label3, which holds the text bound on first load.
        /// </summary>
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.InvoiceItem invoModel = new PelneLor.Model.InvoiceItem();
            invoModel.OrderID = Label3.Text;
            invoModel.UserName = myuser.Text;
            invoModel.InvoiceDate = getMoneyDate.Date;
            invoModel.InvoiceContent = WebUtility.replaceStr(TextBox8.Text);
            // A blank amount gives 0; a non-numeric one throws here, outside the try, so no
            // redirect happens.
            invoModel.InvoiceMoney = decimal.Parse(string.IsNullOrEmpty(TextBox9.Text) ? "0" : TextBox9.Text);
            invoModel.InvoiceName = TextBox10.Text;
            invoModel.InvoiceType = DropDownList1.SelectedItem.Text;
            invoModel.InvoiceNumber = WebUtility.replaceStr(TextBox6.Text);
            invoModel.InvoiceRise = TextBox7.Text;
            invoModel.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            invoModel.InformMode = GetInforMode(CheckBoxList1)["txt"];
            invoModel.NoteDate = DateTime.Now;
            invoModel.NoteName = AdministrorManager.Get().AdminName;
            try
            {
                invoBll.Add(invoModel);
            }
            catch (Exception er)
            {
                // Response.Redirect ends the response, so after a failed Add the success redirect
                // below is never reached.
                Response.Redirect("../Succeed/ErrorOrder.aspx?Key=" + er.Message + "&OrderId=" + invoModel.OrderID);
            }
            // Key tells the success page that an invoice was saved for this order.
            Response.Redirect("../Succeed/SueeccdOrder.aspx?Key=发票&OrderId=" + invoModel.OrderID);
        }

        /// <summary>
        /// 获取发送方式
        /// </summary>
        /// <param name="CbList"></param>
        /// <returns>返回值（val:1,2,3 txt:站内通知,短信通知,电子邮件通知）</returns>
        private Dictionary<string, string> GetInforMode(CheckBoxList CbList)
        {
            // Ticked items are joined with commas and the last comma trimmed, e.g. ticked values 1
            // and 3 give "1,3".
            string valStr = string.Empty;
            string txtStr = string.Empty;
            foreach (ListItem item in CbList.Items)
            {
                if (item.Selected)
                {
                    valStr += item.Value + ",";
                    txtStr += item.Text + ",";
                }
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("val", valStr.TrimEnd(','));
            dic.Add("txt", txtStr.TrimEnd(','));
            return dic;
        }
    }
}
