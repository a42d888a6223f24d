/*
 * Lets the selling shop of an order move the order to another member and charge an optional
 * transfer fee. Page_Load checks ownership and shows the order id, the buyer's real name and user
 * name. okBtn_Click finds the target user, picks the fee payer, checks that payer's balance,
 * rewrites the order's buyer and consignee fields, deducts the fee and stores an OrderTransfer
 * record. The order id lives in ViewState and the buyer data in labels, so the click handler can
 * read them on a postback where nothing is rebound.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PelneLor.DBUtility;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class OrderTransfer : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.Button okBtn;

        /// <summary>
        /// Backed by ViewState, so the id set on first load is still present when okBtn_Click runs
        /// on the postback. It reads as empty before it is set.
        /// </summary>
        public string orderId
        {
            get { return ViewState["OrderID"] as string ?? string.Empty; }
            set { ViewState["OrderID"] = value; }
        }
        /// <summary>
        /// 订单业务逻辑层
        /// </summary>
        private PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        /// <summary>
        /// 订单过户业务逻辑
        /// </summary>
        private PelneLor.BLL.OrderTransfer tranBll = new BLL.OrderTransfer();
        /// <summary>
        /// 会员信息业务逻辑
        /// </summary>
        private PelneLor.BLL.MemberInfo membBll = new BLL.MemberInfo();
        /// <summary>
        /// 页面继承类
        /// </summary>
        private global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        private PelneLor.BLL.UserCommon ucBll = new BLL.UserCommon();
        protected void Page_Load(object sender, EventArgs e)
        {
            ExitMemberCenter.ExitDynamic();
            if ((!IsPostBack)
                || (Request["Event"] != null && Request["Event"] != ""))
            {

                if (!String.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);//错误安全处理
                    bindOrderInfo(orderId);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        /// <summary>
        /// Filled by bindOrderInfo and used only within the same request.
        /// </summary>
        List<PelneLor.Model.Orders> li = new List<PelneLor.Model.Orders>();

        private void bindOrderInfo(string orderID)
        {

            li = bll.GetListByColumn("OrderID", orderID);
            if (li.Count == 1)
            {
                // Only the shop seller (SaleUserType 1 whose SaleUserID is the session MemberID)
                // may transfer; other members are redirected and the request ends. With no single
                // matching order the labels stay empty.
                if (!(li[0].SaleUserType == 1 && li[0].SaleUserID.ToString() == Session["MemberID"].ToString()))
                {
                    Response.Redirect("orderList.aspx", true);
                }
                Label1.Text = li[0].OrderId;
                // Label2 gets the buyer's real name and Label3 the user name. The click handler
                // relies on this split and uses Label3 to find the current buyer's account.
                Label2.Text = UserReal(li[0].UserId);
                Label3.Text = UserName(li[0].UserId);
            }
        }
        /// <summary>
        /// Returns the user name for a numeric user id. It returns an empty string when the id is
        /// not numeric or matches no user.
        /// </summary>
        protected string UserName(object UserID)
        {
            string userName = "";
            if (!WebUtility.isNumeric(UserID))
                return userName;
            PelneLor.BLL.UserCommon bll_userComm = new BLL.UserCommon();
            List<PelneLor.Model.UserCommon> models_userComm = bll_userComm.GetListByColumn("UID", UserID);
            if (models_userComm.Count > 0)
            {
                userName = models_userComm[0].UserName;
            }
            return userName;
        }
        /// <summary>
        /// Same lookup as UserName, but it returns the member's real name from the member table.
        /// </summary>
        protected string UserReal(object UserID)
        {
            string userName = "";
            if (!WebUtility.isNumeric(UserID))
                return userName;
            PelneLor.BLL.MemberInfo bll_memberInfo = new BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> models_MemberInfo = bll_memberInfo.GetListByColumn("UID", UserID);
            if (models_MemberInfo.Count > 0)
            {
                userName = models_MemberInfo[0].cTrueName;
            }
            return userName;
        }
        protected void okBtn_Click(object sender, EventArgs e)
        {
            PelneLor.Model.OrderTransfer tran = new PelneLor.Model.OrderTransfer();
            string userName = PelneLor.Common.WebUtility.replaceStr(TextBox1.Text.Trim());//错误安全处理
            tran.OrderID = Label1.Text;
            tran.UserName = Label2.Text;
            tran.TransferName = userName;
            // An empty fee box means 0. The same text is parsed again into Min below for the
            // balance check.
            tran.Poundage = decimal.Parse(string.IsNullOrEmpty(TextBox2.Text) ? "0" : TextBox2.Text);
            // The first radio option makes the current buyer (Label3) pay the fee; any other
            // selection makes the target user pay.
            tran.PoundagePaymentPerson = RadioButtonList1.SelectedIndex == 0 ? Label3.Text : userName;
            tran.Remark = PelneLor.Common.WebUtility.replaceStr(TextBox3.Text.Trim());//错误安全处理
            tran.NoteDate = DateTime.Now;
            tran.NoteName = Session["MemberName"].ToString();
            tran.Update = DateTime.Now;
            List<PelneLor.Model.MemberInfo> memberinfoList = null;
            decimal Min = decimal.Parse(string.IsNullOrEmpty(TextBox2.Text) ? "0" : TextBox2.Text);
            // Only an existing target user name continues; otherwise the error page is shown.
            if (membBll.userExist(userName))
            {
                if (RadioButtonList1.SelectedIndex == 0)
                {
                    // Resolves the payer's UID through the user-name table, then loads that
                    // member's balance record.
                    memberinfoList = membBll.GetListByColumn("UID", ucBll.GetListByColumn("UserName", Label3.Text)[0].UID);
                }
                else
                {
                    memberinfoList = membBll.GetListByColumn("UID", ucBll.GetListByColumn("UserName", userName)[0].UID);
                }
                if (memberinfoList.Count == 1)
                {
                    // A payer with balance 15 and fee 20 stops here with the insufficient-balance
                    // page. With a fee of 0, any balance of 0 or more passes.
                    if (memberinfoList[0].fSurplusCapital < Min)
                    {
                        bp.PageError("用户余额不足!", "OrdersInfo.aspx?OrderId=" + orderId);
                    }
                    else
                    {
                        bool saved = false;
                        // The target member's record supplies the new buyer and consignee details.
                        // The fee is charged to memberinfoList's member, who may be the same
                        // person.
                        List<PelneLor.Model.MemberInfo> tranList = membBll.GetListByColumn("UID", ucBll.GetListByColumn("UserName", userName)[0].UID);//过户后的会员，手续费另由 memberinfoList 的会员支付
                        try
                        {
                            int uid = Convert.ToInt32(tranList[0].Uid);
                            string userName1 = "";
                            string UEmail = "";
                            PelneLor.BLL.UserCommon ucBll = new BLL.UserCommon();
                            List<PelneLor.Model.UserCommon> ucModel = ucBll.GetListByColumn("UID", uid);
                            if (ucModel.Count > 0)
                            {
                                userName1 = ucModel[0].UserName;
                                UEmail = ucModel[0].UEmail;
                            }
                            string cTrueName = tranList[0].cTrueName;
                            string cOfficePhone = tranList[0].cOfficePhone;
                            string cMobilePhone = tranList[0].cMobilePhone;

                            List<PelneLor.Model.Orders> ModelsOrders = bll.GetListByColumn("OrderID", orderId);
                            // Points the order at the target member and overwrites every consignee
                            // field from that member's profile. Payment is cleared, and Amend then
                            // saves the order.
                            ModelsOrders[0].UserId = uid.ToString();
                            ModelsOrders[0].ConsigneeName = userName1;
                            ModelsOrders[0].ConsigneeRealName = cTrueName;
                            ModelsOrders[0].ConsigneeTel = cOfficePhone;
                            ModelsOrders[0].ConsigneePhone = tranList[0].cMobilePhone;
                            ModelsOrders[0].ConsigneeAddress = tranList[0].cAddrInfo;
                            ModelsOrders[0].ConsigneeFax = tranList[0].cFaxNumber;
                            ModelsOrders[0].ConsigneeEmail = UEmail;
                            ModelsOrders[0].Payment = "";
                            bll.Amend(ModelsOrders[0]);
                            // The fee moves from the spendable balance to the spent total. For
                            // example, balance 50 and cost 100 with fee 20 become 30 and 120; a
                            // zero fee leaves both untouched.
                            if (Min > 0)
                            {
                                decimal fSurplusCapital = Convert.ToDecimal(memberinfoList[0].fSurplusCapital - Min);//用户余额款
                                decimal fCostFund = Convert.ToDecimal(memberinfoList[0].fCostFund + Min);//用户交易款
                                membBll.Amend(memberinfoList[0].Uid.ToString(), "fSurplusCapital", fSurplusCapital, "fCostFund", fCostFund);
                            }
                            // The transfer record is added only after the order and balance
                            // updates succeed. saved becomes true only when all steps complete, so
                            // finally shows the success page only then.
                            tranBll.Add(tran);
                            saved = true;
                        }
                        catch (Exception ex)
                        {
                            bp.PageError(ex.Message, "OrdersInfo.aspx?OrderId=" + orderId);
                        }
                        finally
                        {
                            if (saved)
                            {
                                bp.PageRight("订单过户成功!", "OrdersInfo.aspx?OrderId=" + orderId);
                            }
                        }
                    }

                }
                else
                {
                    bp.PageError("没有找到，手续费支付者!", "OrdersInfo.aspx?OrderId=" + orderId);
                }
            }
            else
            {
                bp.PageError("错误,找不到指定的用户名!", "OrdersInfo.aspx?OrderId=" + orderId);
            }

        }
    }
}
