/*
 * Records a return for one order from the member center. On the first load, or on a postback that
 * carries a non-empty Event value, Page_Load takes OrderID from the query string, cleans it with
 * WebUtility.replaceStr and calls bindOrderInfo. bindOrderInfo reads the order and its remittance,
 * cash and prepay records and fills the labels. Without an OrderID the page redirects to
 * orderList.aspx. On submit, saveInfo_Click builds a Consignment row from those labels and boxes,
 * adds it, sets the order's logistics status to the returned value, and sends the user to the
 * order page through BasePage with a success or error message.
 */
using System;
using PelneLor.DBUtility;
using PelneLor.BLL;
using PelneLor.Common;

using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class BackConsignment : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.HyperLink myuser;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label7;
        protected CustomControls.DatePicker getMoneyDate;
        protected System.Web.UI.WebControls.TextBox TextBox7;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox TextBox8;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.TextBox TextBox5;
        protected System.Web.UI.WebControls.Button saveInfo;
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.PelneLor_Deliver deliBll = new PelneLor.BLL.PelneLor_Deliver();
        PelneLor.BLL.Consignment consBll = new PelneLor.BLL.Consignment();
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        /// <summary>
        /// Kept in ViewState so the id set during binding is still there when the save button posts
        /// back, while the plain fields below start over on every request. Reads as an empty string
        /// when unset.
        /// </summary>
        public string orderId
        {
            get { return ViewState["OrderID"] as string ?? string.Empty; }
            set { ViewState["OrderID"] = value; }
        }
        /// <summary>
        /// These four amounts are plain instance fields, so they hold values only during the
        /// request in which bindOrderInfo ran; on the save postback they are all zero again.
        /// </summary>
        decimal orderPrice = 0;           //订单金额
        decimal remiPrice = 0;            //转账金额
        decimal paymPrice = 0;            //收款金额
        decimal prepPrice = 0;            //付款金额
        protected void Page_Load(object sender, EventArgs e)
        {
            ExitMemberCenter.ExitDynamic();
            // Attached on every request so the button keeps its confirm prompt after postbacks;
            // cancelling returns false and stops the submit.
            saveInfo.Attributes.Add("onclick", "if(!confirm('你确定录人退货信息吗？')) return false;");
            // An ordinary button postback skips binding, so the values the user typed are not
            // overwritten by fresh order data.
            if (!IsPostBack || ((Request["Event"] != null) && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }
        /// <summary>
        /// 绑定退货表
        /// </summary>
        /// <param name="orderID"></param>
        private void bindOrderInfo(string orderID)
        {
            // The three payment lookups use the ViewState orderId, not the orderID parameter;
            // Page_Load sets both to the same value just before the call.
            List<PelneLor.Model.Orders> orderList = bll.GetListByColumn("OrderID", orderID);
            PelneLor.Model.RemittanceInfo modelRemi = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney modelPaym = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney modelPrep = prepbll.GetModel(orderId);
            // Only an exact single match fills the page; zero or several orders leave every
            // control blank with no message.
            if (orderList.Count == 1)
            {
                orderPrice = Convert.ToDecimal(orderList[0].FactPrice);
                // A missing payment record counts as zero. Example: remittance 300, no cash
                // record, prepay 200 gives 500 shown as paid in Label5.
                remiPrice = Convert.ToDecimal(modelRemi == null ? 0 : modelRemi.RemittanceMoney);
                paymPrice = Convert.ToDecimal(modelPaym == null ? 0 : modelPaym.GatheringMoney);
                prepPrice = Convert.ToDecimal(modelPrep == null ? 0 : modelPrep.PayoutMoney);
                // Convert.ToInt32 throws if the order's UserId is not a whole number.
                int userID = Convert.ToInt32(orderList[0].UserId);
                Label1.Text = UserReal(userID);
                myuser.Text = UserName(userID);
                Label3.Text = orderList[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                Label6.Text = orderList[0].ConsigneeRealName;
                Label7.Text = Deliver(Convert.ToInt32(orderList[0].Courier));
                TextBox2.Text = orderList[0].Remark;
                // Session["MemberName"] must be present; a missing entry throws
                // NullReferenceException here and again in saveInfo_Click.
                TextBox7.Text = Session["MemberName"].ToString();
            }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserName(int UserID)
        {
            // Returns the UserName of the first UserCommon row whose UID matches, or an empty
            // string when there is none.
            string str = "";
            PelneLor.BLL.UserCommon user = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> userlist = user.GetListByColumn("UID", UserID);
            if (userlist.Count > 0)
            {
                str = userlist[0].UserName;
            }
            return str;
        }
        /// <summary>
        /// 真实姓名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserReal(int UserID)
        {
            // Same pattern as UserName, but returns cTrueName from the first matching MemberInfo
            // row, or an empty string.
            string str = "";
            PelneLor.BLL.MemberInfo user = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> userlist = user.GetListByColumn("UID", UserID);
            if (userlist.Count > 0)
            {
                str = userlist[0].cTrueName;
            }
            return str;
        }
        /// <summary>
        /// 配送人姓名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected string Deliver(int id)
        {
            // Builds a where clause on D_ID from the integer id and returns the D_Name of the
            // first match, or an empty string when nothing matches.
            List<PelneLor.Model.PelneLor_Deliver> lisr = deliBll.GetList(" D_ID=" + id);
            if (lisr.Count > 0)
            {
                return lisr[0].D_Name;
            }
            return string.Empty;
        }
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.Consignment model = new PelneLor.Model.Consignment();
            // Order id, user name and consignee come from label texts; labels keep text set in
            // code through ViewState, so these are the values from the earlier bind.
            model.OrderID = Label3.Text;
            model.UserName = myuser.Text;
            model.ConsignmentDate = getMoneyDate.Date;
            model.ConsignmentPeople = Label6.Text;
            // A remark that is empty after cleaning and trimming is replaced by a default note
            // that includes the order id.
            model.Remark = WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "给订单退货。订单号：" + orderId : WebUtility.replaceStr(TextBox2.Text.Trim());
            model.NoteDate = DateTime.Now;
            model.NoteName = Session["MemberName"].ToString();
            // The return record's Received value and the order's OgisticsStatus below use the same
            // enum member; change both together.
            model.Received = (int)StatuEnum.OgisticsStatus.已退货;
            model.ConsignmentType = 1;
            // Express company, tracking number and inform mode are stored as empty strings.
            model.ExpressCompany = "";
            model.ExpressOddNumbers = "";
            model.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            model.InformMode = "";
            bool saved = false;
            try
            {
                ///添加退货记录，把订单状态改为“退货”
                consBll.Add(model);
                bll.UpdateOrders("OgisticsStatus", (int)StatuEnum.OgisticsStatus.已退货, orderId);
                saved = true;
            }
            catch (Exception ex)
            {
                // The exception message is shown with a link back to the order's OrdersInfo.aspx
                // page; saved stays false, so the finally block shows nothing more.
                bp.PageError(ex.Message, "OrdersInfo.aspx?OrderId=" + orderId);   //退货失败
            }
            finally
            {
                // The success page appears only when both the insert and the status update
                // completed.
                if (saved)
                {
                    bp.PageRight("退货成功!", "OrdersInfo.aspx?OrderId=" + orderId);  //退货成功
                }
            }
        }
    }
}
