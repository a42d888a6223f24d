/*
 * Shows the consignment records of one order to a signed-in administrator. Visitors without an
 * administrator ID are sent back to the login index. On first load, or on any request with an
 * Event parameter, OrderID is taken from the query string and passed through
 * WebUtility.replaceStr. The matching rows are then bound to Repeater3, and a missing OrderID
 * redirects to orderList.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.DBUtility;
using PowerTree;

namespace PelneLor.Web.Admin.Orders
{
    public class goodsInfo : System.Web.UI.Page 
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater Repeater3;

        private PelneLor.BLL.Consignment consBll = new PelneLor.BLL.Consignment();//BLL货运情况
        /// <summary>
        /// Static, so the value is shared by every request in the application rather than held per
        /// page instance.
        /// </summary>
        public static string orderId = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (PowerTree.AdministrorManager.Get().AdminID.ToString() == string.Empty)
            {
                Response.Redirect("../index.aspx",true);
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
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    BindGoodsInfo(orderId);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        /// <summary>
        /// 绑定货物信息
        /// </summary>
        /// <param name="orderID"></param>
        private void BindGoodsInfo(string orderID)
        {
            // The order id is placed inside quotes in the condition text handed to GetList.
            string strWhere = string.Format(" OrderID = '{0}'", orderID);
            Repeater3.DataSource = consBll.GetList(strWhere); 
            Repeater3.DataBind();
        }

     
    }
}
