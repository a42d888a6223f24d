/*
 * Lists the messages left on one order. Page_Load registers Admin.Orders.leaveInfo with AjaxPro.
 * On first load, or with an Event value, it reads OrderID and binds every OrderLeave row for that
 * order to Repeater2; without an id it redirects to myOrderList.aspx. LeaveStatu and ControlSet
 * are public helpers that turn bound values into a status label and action links. ItemDel is
 * marked as an AjaxPro method that deletes one message by id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Collections.Generic;

using AjaxPro;

using PelneLor.BLL;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// 订单信息中，订单留言的展示。
    /// </summary>
    public class LeaveInfo : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater Repeater2;
        public string orderId = "";
        /// <summary>
        /// Holds the number of messages bound; stays 0 when the list is null.
        /// </summary>
        public int dataNum = 0;
        OrderLeave leavBll = new OrderLeave();
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Admin.Orders.leaveInfo));

            if (!this.IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    BindLeave(orderId);
                }
                else
                {
                    Response.Redirect("myOrderList.aspx");
                }
            }
        }
        private void BindLeave(string orderId)
        {
            #region 订单留言重新展示
            // Single quotes are doubled before the id goes inside the quoted literal, so O'1
            // becomes O''1.
            string strWhere = " OrderID = '" + orderId.Replace("'", "''") + "'";
            List<PelneLor.Model.OrderLeave> list = leavBll.GetList(strWhere);
            if (list != null)
            {
                dataNum = list.Count;
            }
            // The repeater is bound even when the list is null; in that case it shows no rows.
            Repeater2.DataSource = list;
            Repeater2.DataBind();
            #endregion
        }
        #region 页面投诉状态判断
        /// <summary>
        /// Maps 1 to the user-submitted label and 0 to the admin-reply label; null or any other
        /// number gives an empty string. int.Parse throws on a value that is not a number.
        /// </summary>
        public string LeaveStatu(object obj)
        {
            string LeavStatu = "";
            if (obj != null)
            {
                if (int.Parse(obj.ToString()) == 1)
                {
                    LeavStatu = "用户提交";
                }
                else if (int.Parse(obj.ToString()) == 0)
                {
                    LeavStatu = "管理员回复";
                }
            }
            return LeavStatu;
        }
        #endregion
        #region 动态标签按钮添加
        /// <summary>
        /// userOrAdmin 0 yields a delete link and an edit link pointing to reLeave.aspx. 1 yields
        /// reply, delete, and an edit link to leaveModfy.aspx by message id. Any other value yields
        /// an empty string. Null inputs become an empty order id or 0.
        /// </summary>
        public string ControlSet(object OrderID, object LeavID, object userOrAdmin)
        {
            StringBuilder obj = new StringBuilder();
            string orderid = "";
            int LeaveID = 0;
            if (OrderID != null)
                orderid = OrderID.ToString();
            if (LeavID != null)
                LeaveID = int.Parse(LeavID.ToString());
            int usOrAdmin = 0;
            if (userOrAdmin != null)
                usOrAdmin = int.Parse(userOrAdmin.ToString());
            if (usOrAdmin == 0)
            {
                obj.Append("<a href='#' onclick='DeliverDel(" + LeaveID + ")'>删除</a>");
                obj.Append("<a href='reLeave.aspx?OrderID=" + orderid + "'>修改</a>");
            }
            else if (usOrAdmin == 1)
            {
                obj.Append("<a href='reLeave.aspx?OrderID=" + orderid + "'>回复</a>");
                obj.Append("<a href='#' onclick='DeliverDel(" + LeaveID + ")'>删除</a>");
                obj.Append("<a href='leaveModfy.aspx?ID=" + LeaveID + "'>修改</a>");
            }
            return obj.ToString();
        }
        #endregion

        /// <summary>
        /// Callable from client script through AjaxPro; deletes the OrderLeave row with the given
        /// id.
        /// </summary>
        [AjaxMethod]
        public void ItemDel(int ID)
        {
            leavBll.Delete(ID);
        }
    }
}
