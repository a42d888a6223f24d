/*
 * Shows the consignment rows of one order after checking that the current member may view it.
 * Page_Load takes OrderID from the query string on a first load or when an Event parameter is set,
 * redirecting to orderList.aspx if it is missing, and BindGoodsInfo verifies ownership before
 * binding Repeater3.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// 买家订单信息->购物商品详细信息。
    /// </summary>
    public class GoodsInfo : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater Repeater3;
        PelneLor.BLL.Consignment consBll=new PelneLor.BLL.Consignment();
        /// <summary>
        /// Static, so the last OrderID loaded is shared by every request in the application.
        /// </summary>
        public static string orderId = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.DBUtility.ExitMemberCenter.ExitDynamic();
            if (!this.IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    string currentOrderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    orderId = currentOrderId;
                    BindGoodsInfo(currentOrderId);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }
        private void BindGoodsInfo(string orderID)
        {
            List<PelneLor.Model.Orders> own = new PelneLor.BLL.Orders().GetListByColumn("OrderID", orderID);
            // Allowed only when exactly one order matches and the member is its buyer (UserId) or,
            // when SaleUserType is 1, its seller; otherwise redirect and end the response.
            if (own.Count != 1 || (own[0].UserId != Session["MemberID"].ToString() && !(own[0].SaleUserType == 1 && own[0].SaleUserID.ToString() == Session["MemberID"].ToString())))
            {
                Response.Redirect("myOrderList.aspx", true);
            }
            // Single quotes are doubled, so O'1 becomes OrderID = 'O''1'.
            string strWhere=string.Format(" OrderID = '{0}'",orderID.Replace("'", "''"));
            List<PelneLor.Model.Consignment> list=consBll.GetList(strWhere);
            Repeater3.DataSource = list;
            Repeater3.DataBind();
        }
    }
}
