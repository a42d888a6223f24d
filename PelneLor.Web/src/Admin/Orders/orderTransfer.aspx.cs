/*
 * Moves an order from its current owner to another registered user and can charge a transfer fee
 * to either side's balance. Page_Load checks the modify right, then loads the order named in the
 * query string into three labels: order ID, the owner's real name and the owner's user name.
 * okBtn_Click reads those labels back on the postback and finds the recipient by the name typed in
 * TextBox1. It checks the fee payer's balance, rewrites the order's owner and consignee details,
 * deducts the fee and finally records an OrderTransfer row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

using System.Collections.Generic;
using System.Data.SqlClient;

namespace PelneLor.Web.Admin.Orders
{
    public class orderTransfer : System.Web.UI.Page
    {
        protected Label Label4;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RadioButtonList RadioButtonList1;
        protected TextBox TextBox3;
        protected Button okBtn;

        /// <summary>
        /// Kept in ViewState so it survives postbacks. An unset entry reads as an empty string.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }

        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.OrderTransfer tranBll = new PelneLor.BLL.OrderTransfer();
        PelneLor.BLL.MemberInfo membBll = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserCommon ucBll = new PelneLor.BLL.UserCommon();

        List<PelneLor.Model.Orders> li = new List<PelneLor.Model.Orders>();

        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("006001012", PowerTree.PowerPanel.PowerType.修改))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有过户订单的权限！", "../index.aspx");
                // Response.End stops the request here, so the order is never loaded for an admin
                // without the right.
                Response.End();
            }


            // A non-empty Event value rebinds even on a postback.
            if (this.IsPostBack == false || (Request["Event"] != null && Request["Event"] != ""))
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

        private void bindOrderInfo(string orderID)
        {
            //查询订单
            li = bll.GetListByColumn("OrderID", orderID);

            // The labels are filled only when exactly one order matches. Otherwise they stay
            // empty.
            if (li.Count == 1)
            {
                Label1.Text = li[0].OrderId;
                Label2.Text = UserReal(li[0].UserId);
                Label3.Text = UserName(li[0].UserId);
            }
        }
        /// <summary>
        /// 根据UID查找用户名
        /// </summary>
        /// <param name="UserID">对方用户ID</param>
        /// <returns></returns>
        protected string UserName(object UserID)
        {
            string info = "";
            // A non-numeric ID returns an empty name without querying.
            if (!WebUtility.isNumeric(UserID))
            {
                return info;
            }
            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> li = bll.GetListByColumn("UID", UserID);
            if (li.Count > 0)
            {
                // Only the first matching row's user name is used.
                info = li[0].UserName;
            }
            return info;
        }
        /// <summary>
        /// 根据UID查找用户真实姓名
        /// </summary>
        /// <param name="UserID">对方用户ID</param>
        /// <returns></returns>
        protected string UserReal(object UserID)
        {
            string info = "";
            if (!WebUtility.isNumeric(UserID))
            {
                return info;
            }
            PelneLor.BLL.MemberInfo bll = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> li = bll.GetListByColumn("UID", UserID);
            if (li.Count > 0)
            {
                // Takes cTrueName from the first MemberInfo row. No row gives an empty string.
                info = li[0].cTrueName;
            }
            return info;
        }


        protected void okBtn_Click(object sender, EventArgs e)
        {
            // The order ID comes from Label1, whose text ASP.NET keeps in view state from the
            // first load, and not from the query string.
            string orderId = Label1.Text;
            PelneLor.Model.OrderTransfer model = new PelneLor.Model.OrderTransfer();

            string transferName = WebUtility.replaceStr(TextBox1.Text.Trim());
            model.OrderID = Label1.Text;
            model.UserName = Label2.Text;
            model.TransferName = transferName;
            // A blank fee counts as 0. Any other text that is not a decimal throws
            // FormatException.
            model.Poundage = decimal.Parse(string.IsNullOrEmpty(TextBox2.Text) ? "0" : TextBox2.Text);
            // Index 0 names the current owner (Label3) as payer. Any other choice, including no
            // selection (-1), names the recipient.
            model.PoundagePaymentPerson = RadioButtonList1.SelectedIndex == 0 ? Label3.Text : transferName;
            model.Remark = WebUtility.replaceStr(TextBox3.Text.Trim());
            model.NoteDate = System.DateTime.Now;
            model.NoteName =PowerTree.AdministrorManager.Get().AdminName;
            model.Update = System.DateTime.Now;

            PelneLor.BLL.UserCommon cmmBll = new PelneLor.BLL.UserCommon();
            // The recipient must match an existing user name after trimming and replaceStr. No
            // match leads to the "user name not found" branch at the end.
            List<PelneLor.Model.UserCommon> cmm = cmmBll.GetListByColumn("UserName", transferName);


            //1.相应用户余额的更改。2.相应手续费金额由谁支付.如果少于手续费，则返回错误信息并终止.3.相应订单的状态。4.相应的订单收货地址的更改
            List<PelneLor.Model.MemberInfo> memberInfoY = null;
            // poundagePaymentPerson holds the fee amount. It is parsed exactly like
            // model.Poundage.
            decimal poundagePaymentPerson = decimal.Parse(string.IsNullOrEmpty(TextBox2.Text) ? "0" : TextBox2.Text);
            if (cmm.Count > 0)
            {
                if (RadioButtonList1.SelectedIndex == 0)
                {
                    // When the owner pays, the owner's UID is found again through the user name
                    // held in Label3.
                    memberInfoY = membBll.GetListByColumn("UID", ucBll.GetListByColumn("UserName", Label3.Text)[0].UID);
                }
                else
                {
                    memberInfoY = membBll.GetListByColumn("UID", cmm[0].UID);//接收订单人的相关信息
                }
                // The payer must have exactly one MemberInfo row. Otherwise the "fee payer not
                // found" error is shown.
                if (memberInfoY.Count == 1)
                {
                    // For example, a balance of 20 and a fee of 30 refuses the transfer. A fee of
                    // 0 passes for any balance that is not negative.
                    if (memberInfoY[0].fSurplusCapital < poundagePaymentPerson)
                    {
                        bp.PageError("用户余额不足!", "orderInfo.aspx?OrderID=" + orderId);
                        Response.End();
                    }
                    // tranList is always the recipient, whoever pays the fee. It supplies the new
                    // owner ID and consignee details.
                    List<PelneLor.Model.MemberInfo> tranList = membBll.GetListByColumn("UID", cmm[0].UID);//接收订单人，手续费另由 memberInfoY 的会员支付
                    try
                    {
                        int UID = Convert.ToInt32(tranList[0].Uid);
                        string userName = "";
                        string Email = "";
                        PelneLor.BLL.UserCommon user = new PelneLor.BLL.UserCommon();
                        List<PelneLor.Model.UserCommon> UCommon = user.GetListByColumn("UID", UID);
                        // If the recipient has no UserCommon row, the consignee name and e-mail
                        // are written as empty strings.
                        if (UCommon.Count > 0)
                        {
                            userName = UCommon[0].UserName;
                            Email = UCommon[0].UEmail;
                        }
                        string realName = tranList[0].cTrueName;
                        string tel = tranList[0].cOfficePhone;
                        List<PelneLor.Model.Orders> order = bll.GetListByColumn("OrderID", orderId);//当前订单
                        // The order is saved as the recipient's, with their profile as consignee
                        // and Payment cleared, before any fee is charged.
                        order[0].UserId = UID.ToString();     //更新当前订单对应用户ID为接收订单用户ID
                        order[0].ConsigneeName = userName;   //Sso用户名
                        order[0].ConsigneeRealName = realName;
                        order[0].ConsigneeTel = tel;
                        order[0].ConsigneePhone = tranList[0].cMobilePhone;
                        order[0].ConsigneeAddress = tranList[0].cAddrInfo;
                        order[0].ConsigneeFax = tranList[0].cFaxNumber;
                        order[0].ConsigneeEmail = Email;
                        order[0].Payment = "";      //清空订单的送货方式
                        bll.Amend(order[0]);


                        // A zero fee leaves both balances untouched.
                        if (poundagePaymentPerson > 0)
                        {
                            //具体修改。负责 手续费的用户被扣了钱,具体支付者的预存款，和支出款要更改          
                            decimal a = Convert.ToDecimal(memberInfoY[0].fSurplusCapital - poundagePaymentPerson);
                            decimal b = Convert.ToDecimal(memberInfoY[0].fCostFund + poundagePaymentPerson);
                            // Both columns change in one call. For example, a balance of 100 and a
                            // spent total of 40 with a fee of 15 become 85 and 55.
                            membBll.Amend(memberInfoY[0].Uid.ToString(), "fSurplusCapital", a, "fCostFund", b);
                        }
                        // The transfer record is written last, after the order update and the fee
                        // deduction.
                        tranBll.Add(model);  //添加过户信息

                    }
                    catch (Exception ex)
                    {
                        bp.PageError(ex.Message, "orderInfo.aspx?OrderID=" + orderId);
                        Response.End();
                    }
                    finally
                    {
                        bp.PageRight("订单过户成功。", "orderInfo.aspx?OrderID=" + orderId);
                    }
                }
                else
                {
                    bp.PageError("没有找到，手续费支付者!", "orderInfo.aspx?OrderID=" + orderId);
                    Response.End();
                }
            }
            else
            {
                bp.PageError("错误!找不到指定的用户名!", "orderInfo.aspx?OrderID=" + orderId);
            }
        }
    }
}
