/*
 * Lists the OrderLeave rows attached to one order and builds the per-row labels and action links
 * that the markup shows. Page_Load reads OrderID from the query string, passes it through
 * WebUtility.replaceStr and hands it to BindLeave. BindLeave fills Repeater2 and sets dataNum to
 * the row count. The markup calls LeaveStatu and ControlSet once per row. ItemDel is exposed to
 * AjaxPro client calls and deletes one row after a rights or ownership check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using AjaxPro;
using System.Text;


namespace PelneLor.Web.Admin.Orders
{
    public partial class leaveInfo : System.Web.UI.Page
    {
        PelneLor.BLL.OrderLeave leavBll = new PelneLor.BLL.OrderLeave();
        public string orderId = "";
        /// <summary>
        /// Stays 0 when GetList returns null. It is public so the markup can read the row count.
        /// </summary>
        public int dataNum = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the AjaxPro client proxy for this type
            // is always emitted and script can call ItemDel.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(leaveInfo));

            // A non-empty Event request value forces a rebind even on a postback. Other postbacks
            // keep the repeater as it was.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    BindLeave(orderId);
                }
                else
                {
                    // With no OrderID there is nothing to list, so the admin goes back to the
                    // order list.
                    Response.Redirect("orderList.aspx");
                }

            }
        }
        #region =====查看实体=====
        /// <summary>
        /// 查看实体
        /// </summary>
        private void BindLeave(string orderId)
        {
            // Single quotes are doubled before the ID is placed in the WHERE text. For example,
            // O'1 becomes OrderID = 'O''1'.
            string strWhere = " OrderID = '" + (orderId ?? string.Empty).Replace("'", "''") + "'";
            List<PelneLor.Model.OrderLeave> leaveBlls = leavBll.GetList(strWhere);
            if (leaveBlls!=null)
            {
                dataNum = leaveBlls.Count;
            }
            Repeater2.DataSource = leaveBlls;
            Repeater2.DataBind();
            
        }
        #endregion

        #region====处理留言是谁发的======
        /// <summary>
        /// 处理留言是谁发的
        /// </summary>
        public string LeaveStatu(object obj)
        {
            string ret = "";
            if (obj != null)
            {
                // Only 1 and 0 get a label; any other number gives an empty string. A non-numeric
                // value makes int.Parse throw FormatException.
                if (int.Parse(obj.ToString()) == 1)
                {
                    ret = "用户提交";
                }
                else
                {
                    if (int.Parse(obj.ToString()) == 0)
                    {
                        ret = "管理员回复";
                    }
                }
            }
            return ret;
        }
        #endregion

        #region===控制留言===
        /// <summary>
        /// 控制留言
        /// </summary>
        public string ControlSet(object OrderID, object LeavID, object userOrAdmin)
        {
            // If any of the three columns is null, the row gets no links at all.
            if (OrderID == null || LeavID == null || userOrAdmin == null) return "";
            StringBuilder sb = new StringBuilder();
            string _OrderID = "";
            int _LeavID = 0;
            if (OrderID != null)
                _OrderID = OrderID.ToString();
            if (LeavID != null)
                _LeavID = int.Parse(LeavID.ToString());
            int _userOrAdmin = 0;
            if (userOrAdmin != null)
                _userOrAdmin = int.Parse(userOrAdmin.ToString());
            // Type 0 rows get delete and edit links, and type 1 rows get reply, delete and edit.
            // The edit targets differ: reLeave.aspx keyed by order, or leaveModfy.aspx keyed by
            // row ID. Any other type returns an empty string.
            if (_userOrAdmin == 0)
            {
                sb.Append("<a href='#' onclick='DeliverDel(" + _LeavID + ")'>删除</a>");
                sb.Append("<a href='reLeave.aspx?OrderID=" + _OrderID + "'>修改</a>");
            }
            else
                if (_userOrAdmin == 1)
                {
                    sb.Append("<a href='reLeave.aspx?OrderID=" + _OrderID + "'>回复</a>");
                    sb.Append("<a href='#' onclick='DeliverDel(" + _LeavID + ")'>删除</a>");
                    sb.Append("<a href='leaveModfy.aspx?ID=" + _LeavID + "'>修改</a>");
                }
            return sb.ToString();
        }
        #endregion

        #region"=====删除选中的快递方式======" 
        /// <summary>
        /// 删除选中的快递方式
        /// </summary>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public void ItemDel(int ID)
        {
            PelneLor.Model.OrderLeave leave = leavBll.GetModel(ID);
            // A row is deleted only if the admin holds the delete right for this permission code,
            // or if the session MemberID equals the row's MemberID. Otherwise the call returns
            // without doing anything. An ID with no row can pass only through the rights branch.
            if (PowerTree.PowerPass.isPass("006001003", PowerTree.PowerPanel.PowerType.Delete) || (leave != null && Session["MemberID"] != null && leave.MemberID.ToString() == Session["MemberID"].ToString()))
            {
                leavBll.Delete(ID);
            }
        }
        #endregion

    }
}
