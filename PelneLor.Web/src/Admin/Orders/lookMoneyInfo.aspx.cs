/*
 * Shows the details of one payment record. The query value "type" picks remittance ("remi"),
 * prepayment ("prep") or cash ("paym"), and "id" gives the record key. Page_Load first requires a
 * signed-in admin, then dispatches to one of three Bind methods. Each fills the same seven labels
 * from its model.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Orders
{
    public partial class lookMoneyInfo : System.Web.UI.Page
    {
        /// <summary>
        /// The record id from the query string; it stays 0 when the id is missing or non-numeric.
        /// </summary>
        public int IDS = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminName))
            {
                // Redirect with true ends the response, so the page shows nothing to an admin
                // without a name.
                Response.Redirect("../index.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminID.ToString()))
                {
                    Response.Redirect("../index.aspx", true);
                }
            }
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                // type is only compared with the three keys; any other value, or none, binds
                // nothing.
                string type = WebUtility.replaceStr(Request.QueryString["type"]);
                // Convert.ToInt32 runs only after isNumeric accepts the id; otherwise nothing is
                // bound.
                if (WebUtility.isNumeric(Request.QueryString["id"]))
                {
                    IDS = Convert.ToInt32(Request.QueryString["id"]);
                    // The labels keep their markup defaults when no case matches.
                    switch (type)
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
            PelneLor.BLL.RemittanceInfo ri = new PelneLor.BLL.RemittanceInfo();
            // A null model, meaning no record with this id, leaves the labels unchanged.
            PelneLor.Model.RemittanceInfo rm = ri.GetModel(ID);
            if (rm != null)
            {
                Label1.Text = "银行汇款支付详细信息";
                Label2.Text = rm.UserName;
                Label3.Text = rm.RemittanceMoney.ToString();
                // The date fields are shown as short dates only.
                Label4.Text = Convert.ToDateTime(rm.RemittanceDate).ToShortDateString();
                Label5.Text = rm.Remark;
                Label6.Text = rm.NoteName;
                Label7.Text = Convert.ToDateTime(rm.NoteDate).ToShortDateString();
            }
            
        }

        private void BindPrep(int ID)
        {
            PelneLor.BLL.PrepayMoney pm = new PelneLor.BLL.PrepayMoney();
            PelneLor.Model.PrepayMoney pre = pm.GetModel(ID);
            if (pre != null)
            {
                Label1.Text = "预付款支付详细信息";
                Label2.Text = pre.UserName;
                Label3.Text = pre.PayoutMoney.ToString();
                // The prepay view has no separate payment date, so NoteDate fills both date
                // labels.
                Label4.Text = Convert.ToDateTime(pre.NoteDate).ToShortDateString();
                Label5.Text = pre.ReMark;
                Label6.Text = pre.NoteName;
                Label7.Text = Convert.ToDateTime(pre.NoteDate).ToShortDateString();
            }
        }

        private void BindPaym(int ID)
        {
            PelneLor.BLL.PaymentMoney pm = new PelneLor.BLL.PaymentMoney();
            PelneLor.Model.PaymentMoney pre = pm.GetModel(ID);
            if (pre != null)
            {
                Label1.Text = "现金款支付详细信息";
                Label2.Text = pre.UserName;
                Label3.Text = pre.GatheringMoney.ToString();
                // The cash view uses GatheringDate as its payment date.
                Label4.Text = Convert.ToDateTime(pre.GatheringDate).ToShortDateString();
                Label5.Text = pre.Remark;
                Label6.Text = pre.NoteName;
                Label7.Text = Convert.ToDateTime(pre.NoteDate).ToShortDateString();
            }
        }

    }
}
