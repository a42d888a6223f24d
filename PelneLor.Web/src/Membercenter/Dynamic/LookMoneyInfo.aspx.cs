/*
 * Shows the details of one payment record, chosen by the type query value (remi, prep or paym) and
 * a numeric id. Each Bind method loads its record and calls OwnOrder on the record's order before
 * touching any label. It then fills the same seven labels: title, user, amount, payment date,
 * remark, recorder and record date.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class LookMoneyInfo :System.Web.UI.Page
    {
        /// <summary>
        /// Holds the parsed record id; it stays 0 when the id is not numeric.
        /// </summary>
        public int IDS = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.DBUtility.ExitMemberCenter.ExitDynamic();

            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                string orderType = WebUtility.replaceStr(Request.QueryString["type"]);
                // A non-numeric id, or a type other than the three cases, binds nothing.
                if (WebUtility.isNumeric(Request.QueryString["id"]))
                {
                    IDS = Convert.ToInt32(Request.QueryString["id"]);
                    switch (orderType)
                    {
                        case "remi":
                            BindPrmi(IDS);
                            break;
                        case "prep":
                            BindPrep(IDS);
                            break;
                        case "paym":
                            BindPaym(IDS);
                            break;                    
                    }
                }
            }
        }
        private void BindPrmi(int ID)
        {
            BLL.RemittanceInfo bll = new BLL.RemittanceInfo();
            PelneLor.Model.RemittanceInfo model = bll.GetModel(ID);
            // An id with no matching record leaves the labels unfilled and skips the ownership
            // check.
            if (model != null)
            {
                OwnOrder(model.OrderID);
                Label1.Text = "银行汇款支付详细信息";
                Label2.Text = model.UserName;
                Label3.Text = model.RemittanceMoney.ToString();
                Label4.Text = Convert.ToDateTime(model.RemittanceDate).ToShortDateString();
                Label5.Text = model.Remark;
                Label6.Text = model.NoteName;
                Label7.Text = Convert.ToDateTime(model.NoteDate).ToShortDateString();
            }
        }
        private void BindPrep(int ID)
        {
            BLL.PrepayMoney bll = new BLL.PrepayMoney();
            PelneLor.Model.PrepayMoney model = bll.GetModel(ID);
            if (model != null)
            {
                OwnOrder(model.OrderID);
                Label1.Text = "预付款支付详细信息";
                Label2.Text = model.UserName;
                Label3.Text = model.PayoutMoney.ToString();
                // The payment-date label takes NoteDate, the same value the record-date label
                // shows below.
                Label4.Text = Convert.ToDateTime(model.NoteDate).ToShortDateString();
                Label5.Text = model.ReMark;
                Label6.Text = model.NoteName;
                Label7.Text = Convert.ToDateTime(model.NoteDate).ToShortDateString();
            }
        }
        private void BindPaym(int ID)
        {
            BLL.PaymentMoney bll = new BLL.PaymentMoney();
            PelneLor.Model.PaymentMoney model = bll.GetModel(ID);
            if (model != null)
            {
                OwnOrder(model.OrderID);
                Label1.Text = "现金款支付详细信息";
                Label2.Text = model.UserName;
                Label3.Text = model.GatheringMoney.ToString();
                Label4.Text = Convert.ToDateTime(model.GatheringDate).ToShortDateString();
                Label5.Text = model.Remark;
                Label6.Text = model.NoteName;
                Label7.Text = Convert.ToDateTime(model.NoteDate).ToShortDateString();
            }
        }
        /// <summary>
        /// 付款记录只给订单的买家或卖出的店铺看，否则转到订单列表
        /// </summary>
        private void OwnOrder(string orderID)
        {
            List<PelneLor.Model.Orders> own = new PelneLor.BLL.Orders().GetListByColumn("OrderID", orderID);
            // Access is refused unless exactly one order matches and the session MemberID is
            // either the buyer's UserId or, for a shop sale (SaleUserType 1), the SaleUserID. The
            // redirect with endResponse true then stops the calling Bind method before it fills
            // any label.
            if (own.Count != 1 || (own[0].UserId != Session["MemberID"].ToString() && !(own[0].SaleUserType == 1 && own[0].SaleUserID.ToString() == Session["MemberID"].ToString())))
            {
                Response.Redirect("myOrderList.aspx", true);
            }
        }

    }
}
