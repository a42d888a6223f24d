/*
 * Lets a logged-in member leave a message on one of their orders. Page_Load requires both MemberID
 * and MemberName in the session, keeps the order id in ViewState, and shows the member name and
 * today's date. Button1 saves the message with state 1 and shows a confirmation linking back to
 * the order. Button2 returns to the order details without saving.
 */
using System;
using Shop.Web.UI;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// 订单留言
    /// </summary>
    public class myOrderLeave : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected BasePage bp = new BasePage();
        PelneLor.BLL.OrderLeave bll = new PelneLor.BLL.OrderLeave();
        /// <summary>
        /// Stored in ViewState so the id from the first GET is still known when a button posts
        /// back; it is empty until set.
        /// </summary>
        public string orderId
        {
            get { return ViewState["OrderID"] as string ?? string.Empty; }
            set { ViewState["OrderID"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both session values are required because Button1 reads MemberID and Page_Load shows
            // MemberName.
            if (Session["MemberID"] == null || Session["MemberName"] == null)
            {
                Response.Redirect("../index.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Response.Redirect("../index.aspx", true);
                }
            }
            if (!this.IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    Label1.Text = Session["MemberName"].ToString();
                    // The date shown here is parsed back into CreateDate on save, so the message
                    // keeps only the day, not the time.
                    Label2.Text = DateTime.Now.ToShortDateString();
                }
                else
                {
                    Response.Redirect("myOrderList.aspx");
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("myOrderInfo.aspx?OrderID=" + orderId);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.Model.OrderLeave msg = new PelneLor.Model.OrderLeave();
            // int.Parse throws if the session MemberID is not numeric.
            msg.MemberID = int.Parse(Session["MemberID"].ToString());
            msg.OrderID = orderId;
            msg.State = 1;
            // The label text comes back through ViewState on postback and is parsed with the same
            // current culture that formatted it.
            msg.CreateDate =DateTime.Parse( Label2.Text);
            // The message text is trimmed and passed through replaceStr before saving.
            msg.Content   = PelneLor.Common.WebUtility.replaceStr(TextBox1.Text.Trim());
            bll.Add(msg);
            bp.PageRight("反馈成功。", "myOrderInfo.aspx?OrderID=" + orderId);
        }
    }
}
