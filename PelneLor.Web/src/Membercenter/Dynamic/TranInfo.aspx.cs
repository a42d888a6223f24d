/*
 * Shows the transfer records of the order named in the OrderID query parameter, binding them to a
 * repeater on first load or when an Event parameter is present. Without an OrderID the user is
 * redirected to the order list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using Shop.Web.UI;

namespace PelneLor.Web.Membercenter.Dynamic
{
	/// <summary>
	/// 转款信息页
	/// </summary>
	public class TranInfo : System.Web.UI.Page
	{
		protected HtmlForm form1;
		protected Repeater Repeater4;
		public string orderId = "";
		PelneLor.BLL.OrderTransfer tranBll = new PelneLor.BLL.OrderTransfer();

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
			{
				if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
				{
					orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
					BindTransferInfo(orderId);
				}
				else
				{
					Response.Redirect("orderList.aspx");
				}
			}
		}

		private void BindTransferInfo(string orderID)
		{
			// Single quotes in the id are doubled before it is placed inside the quoted literal of
			// the where clause.
			string strWhere = string.Format(" OrderID = '{0}'", orderID.Replace("'", "''"));
			Repeater4.DataSource = tranBll.GetList(strWhere);
			Repeater4.DataBind();
		}
	}
}
