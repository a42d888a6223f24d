/*
 * Shows one order's consignment summary for admins and links on to the consignment form. Page_Load
 * takes OrderID from the query string (through WebUtility.replaceStr) into the orderId field, and
 * bindOrderInfo reads it back from there. bindOrderInfo loads the order into model, builds the
 * invoice text, and adds up three money records into inPrice. It also turns Button2 on or off from
 * the order's logistics status. bindProduct binds the order's line items to productInfo. The
 * public helpers return display strings, and getTotalMoney adds to TotalPrice and Price on every
 * call, so those totals grow during one request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using PelneLor.BLL;
using PelneLor.Common;


namespace PelneLor.Web.Admin.Orders
{
    public class sendConsInfo : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox invoInfo;
        protected System.Web.UI.WebControls.TextBox remark;
        protected System.Web.UI.WebControls.Repeater productInfo;
        protected System.Web.UI.WebControls.Button Button2;

        #region Bllde
        private RemittanceInfo Remibll = new RemittanceInfo();
        private PaymentMoney paymbll = new PaymentMoney();
        private PrepayMoney prepbll = new PrepayMoney();
        private PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        private OrderInvoice bllInv = new OrderInvoice();
        private LineItem orderItem = new LineItem();
        private InvoiceItem invoBll = new InvoiceItem();
        private UserInAndExp usieBll = new UserInAndExp();
        public decimal inPrice = 0;
        #endregion


        protected void Page_Load(object sender, EventArgs e)
        {
            // The order is bound on a first GET, and also on any request with a non-empty "Event"
            // value, even a postback; other postbacks leave the controls as they are.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    // Must run before bindOrderInfo, which reads the orderId field as well as its
                    // parameter.
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                    bindProduct(orderId);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        //绑定特定信息
        private void bindOrderInfo(string orderID)
        {
            // Exactly one match is needed; zero or several rows fall back to an empty Orders
            // model, so the property reads below never hit a null model.
            List<PelneLor.Model.Orders> orderModel = bll.GetListByColumn("OrderID", orderID);
            if (orderModel.Count == 1)
            {
                model = orderModel[0];
            }
            else
            {
                model = new PelneLor.Model.Orders();
            }

            this.invoInfo.Text = checkInvoiceInfo(orderId);
            remark.Text = model.Remark;
            // PaymentType 1 picks the first label, and every other value picks the second.
            Label2.Text = model.PaymentType == 1 ? "在线支付" : "银行汇款";
            string strWhere = string.Format(" OrderID = '{0}'", orderId);
            PelneLor.Model.RemittanceInfo Remimodel = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymmodel = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepmodel = prepbll.GetModel(orderId);
            // Each of the three records is optional, and a missing one counts as 0; e.g.
            // remittance 100, no payment record, prepay 50 gives inPrice 150.
            remiPrice = Convert.ToDecimal(Remimodel != null ? Remimodel.RemittanceMoney : 0);
            paymPrice = Convert.ToDecimal(paymmodel != null ? paymmodel.GatheringMoney : 0);
            prepPrice = Convert.ToDecimal(prepmodel != null ? prepmodel.PayoutMoney : 0);

            inPrice = remiPrice + paymPrice + prepPrice;

            // For an enum, GetHashCode returns its underlying value, so this compares the stored
            // status with the two members' numbers; either match turns the button off.
            if (model.OgisticsStatus == (int)StatuEnum.OgisticsStatus.有货.GetHashCode() || model.OgisticsStatus == (int)StatuEnum.OgisticsStatus.备货中.GetHashCode())
            {
                this.Button2.Enabled = false;
            }
            else
            {
                this.Button2.Enabled = true;
            }
        }

        /// <summary>
        /// Only the first invoice row is used; type "4" lists the company and bank lines, and any
        /// other type shows just the title. Every line ends in "\n" except the content line, which
        /// shows its label only when InvoiceContent is "1". No rows gives an empty string.
        /// </summary>
        public string checkInvoiceInfo(object obj)
        {
            System.Text.StringBuilder invoice = new System.Text.StringBuilder();
            PelneLor.BLL.OrderInvoice InvoiceManage = new PelneLor.BLL.OrderInvoice();
            List<PelneLor.Model.OrderInvoice> getInvoice = InvoiceManage.GetListByColumn("OrderID", obj.ToString());
            if (getInvoice.Count > 0)
            {
                invoice.Append("发票类型：" + InvoiceType(Convert.ToInt32(getInvoice[0].InvoiceType)) + "\n");
                if (getInvoice[0].InvoiceType.ToString() == "4")
                {
                    invoice.Append("单位名称：" + getInvoice[0].CompanyName + "\n");
                    invoice.Append("纳税人识别号：" + getInvoice[0].TaxpayerNumber + "\n");
                    invoice.Append("注册地址：" + getInvoice[0].RegionAddress + "\n");
                    invoice.Append("注册电话：" + getInvoice[0].RegionTel + "\n");
                    invoice.Append("开户银行：" + getInvoice[0].AccountBack + "\n");
                    invoice.Append("银行账户：" + getInvoice[0].BackNumber + "\n");
                }
                else
                {
                    invoice.Append("发票抬头：" + getInvoice[0].InvoiceRise + "\n");
                }
                invoice.Append("发票内容：" + (getInvoice[0].InvoiceContent.ToString() == "1" ? "明细" : string.Empty));
            }
            return invoice.ToString();
        }

        /// <summary>
        /// 绑定发票类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected string InvoiceType(int id)
        {
            // Loads every InvoiceManage row and scans them in order; the first IM_ID equal to id
            // wins, and no match gives an empty string.
            InvoiceManage InvMan = new InvoiceManage();
            List<PelneLor.Model.InvoiceManage> invman = InvMan.GetAll();
            foreach (PelneLor.Model.InvoiceManage item in invman)
            {
                if (item.IM_ID == id)
                    return item.IM_Type;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the UserName of the first UserCommon row with this UID, or "" when there is
        /// none.
        /// </summary>
        protected string UserName(int UserID)
        {
            string UserName = "";
            PelneLor.BLL.UserCommon UserNameBll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> userNameModel = UserNameBll.GetListByColumn("UID", UserID);
            if (userNameModel.Count > 0)
            {
                UserName = userNameModel[0].UserName;
            }
            return UserName;
        }
        /// <summary>
        /// Same lookup as UserName, but returns cTrueName from MemberInfo.
        /// </summary>
        protected string UserReal(int UserID)
        {
            string UserName = "";
            PelneLor.BLL.MemberInfo UserReal = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> userNameModel = UserReal.GetListByColumn("UID", UserID);
            if (userNameModel.Count > 0)
            {
                UserName = userNameModel[0].cTrueName;
            }
            return UserName;
        }

        /// <summary>
        /// Returns raw HTML: a check mark when any OrderInvoice row exists for the order, otherwise
        /// a red cross span.
        /// </summary>
        public string checkInv(string OrderId)
        {
            PelneLor.BLL.OrderInvoice Invoice = new PelneLor.BLL.OrderInvoice();
            List<PelneLor.Model.OrderInvoice> choice = Invoice.GetListByColumn("OrderID", OrderId);
            if (choice.Count > 0)
            {
                return "√";
            }
            return "<span style='color:red'>×</span>";

        }

        public string checkOrderStatu(object obj)
        {
            string resultStr = string.Empty;
            Type dicType = typeof(StatuEnum.OrderStatu);
            bool result = WebUtility.isNumeric(obj);
            if (result)
            {
                // Enum.GetName needs obj to be of the enum's type or its underlying integral type,
                // or it throws; a number with no matching member gives null.
                resultStr = Enum.GetName(dicType, obj);
            }
            return resultStr;
        }

        public string checkPaymentStatu(object obj)
        {
            string resultStr = string.Empty;
            Type dicType = typeof(StatuEnum.PaymentStatu);
            bool result = WebUtility.isNumeric(obj);
            if (result)
            {
                resultStr = Enum.GetName(dicType, obj);
            }
            return resultStr;
        }

        public string checkOgisticsStatu(object obj)
        {
            string resultStr = string.Empty;
            Type dicType = typeof(StatuEnum.OgisticsStatus);
            bool result = WebUtility.isNumeric(obj);
            if (result)
            {
                resultStr = Enum.GetName(dicType, obj);
            }
            return resultStr;
        }

        /// <summary>
        /// Same output as checkInv, but it tests for InvoiceItem rows instead of OrderInvoice rows.
        /// </summary>
        public string checkInvoice(string OrderId)
        {
            string resultStr = string.Empty;
            PelneLor.BLL.InvoiceItem invoIteml = new PelneLor.BLL.InvoiceItem();
            List<PelneLor.Model.InvoiceItem> invoItemModel = invoIteml.GetListByColumn("OrderID", OrderId);
            if (invoItemModel.Count > 0)
            {
                resultStr = "√";
            }
            else
            {
                resultStr = "<span style='color:red'>×</span>";
            }
            return resultStr;
        }

        /// <summary>
        /// Running sums filled by getTotalMoney; they start at 0 on each request because a new page
        /// instance serves each one.
        /// </summary>
        public decimal TotalPrice = 0;
        public decimal Price = 0;
        /// <summary>
        /// 绑定商品信息
        /// </summary>
        /// <param name="orderID"></param>
        private void bindProduct(string orderID)
        {
            List<PelneLor.Model.LineItem> ordList = orderItem.GetListByColumn("OrderID", orderID);
            productInfo.DataSource = ordList;
            productInfo.DataBind();
        }

        /// <summary>
        /// Returns unitPrice × quantity and adds it to TotalPrice, and adds markPrice × quantity to
        /// Price; e.g. 12.5, 3, 15 returns 37.5, adds 37.5 to TotalPrice and 45 to Price. A null
        /// unitPrice or quantity returns 0 and changes neither total.
        /// </summary>
        public decimal getTotalMoney(object unitPrice, object quantity, object markPrice)
        {
            decimal result = 0;
            if (unitPrice != null && quantity != null)
            {
                if (WebUtility.isNumeric(Convert.ToInt32(unitPrice)) && WebUtility.isNumeric(quantity))
                {
                    result = Convert.ToDecimal(unitPrice) * Convert.ToInt32(quantity);
                }
                if (WebUtility.isNumeric(Convert.ToDecimal(markPrice)))
                {
                    Price += Convert.ToDecimal(markPrice) * Convert.ToInt32(quantity);
                }
                TotalPrice += result;
                return result;
            }
            return result;
        }

        #region StaticX
        /// <summary>
        /// These are per-instance fields; model stays null until bindOrderInfo runs.
        /// </summary>
        private string orderId = "";
        public PelneLor.Model.Orders model = null;
        private decimal remiPrice = 0;
        private decimal paymPrice = 0;
        private decimal prepPrice = 0;
        #endregion
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reads OrderID again from the query string, since a postback without "Event" skips
            // the Page_Load branch that sets orderId; endResponse true stops the request here.
            orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
            Response.Redirect("sendConsignment.aspx?OrderID=" + orderId, true);
        }
        /// <summary>
        /// 快递公司
        /// </summary>
        /// <param name="CouID"></param>
        /// <returns></returns>
        protected string Courier(int CouID)
        {
            // CouID is an int, so the filter text is always a number; the result is the first
            // row's D_Name, or empty when nothing matches.
            PelneLor.BLL.PelneLor_Deliver BLL = new PelneLor.BLL.PelneLor_Deliver();
            System.Data.DataSet ds = BLL.GetAllList("D_ID=" + CouID);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["D_Name"].ToString();
            }
            return string.Empty;
        }
    }
}
