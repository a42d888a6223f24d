/*
 * Shows a member's message about one order and lets an administrator write or edit the reply to
 * it. Page_Load sends anyone without an administrator name or ID back to the index page. On the
 * first load, or when an "Event" value is present, it reads OrderID from the query, keeps it in
 * view state and binds. BindReLeave decides which of up to two OrderLeave rows is the member's
 * message and which is the reply, and stores the reply's ID in Button1.CommandArgument.
 * Button1_Click later uses that ID to update the existing reply or add a new one.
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
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Orders
{
    public partial class reLeave : System.Web.UI.Page
    {
        private PelneLor.BLL.OrderLeave bll = new PelneLor.BLL.OrderLeave();
        /// <summary>
        /// Backed by ViewState["OrderID"] so the value survives postbacks, and reads as "" when it
        /// has never been set.
        /// </summary>
        public string orderId { get { return ViewState["OrderID"] as string ?? ""; } set { ViewState["OrderID"] = value; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminName))
            {
                Response.Redirect("../index.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminID.ToString()))
                {
                    Response.Redirect("../index.aspx", true);
                }
            }
            // Rebinds on a postback as well when the request carries a non-empty "Event" value.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    string currentOrderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    orderId = currentOrderId;
                    ViewState["OrderID"] = currentOrderId;
                    BindReLeave(currentOrderId);
                }
                else
                {
                    // Without an OrderID there is nothing to show, so the user goes back to
                    // leaveInfo.aspx.
                    Response.Redirect("leaveInfo.aspx");
                }
            }
        }

        private void BindReLeave(string orderID)
        {
            PelneLor.BLL.UserCommon uccmmon = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> uc = null;
            // Doubling single quotes keeps the ID inside the SQL string literal.
            string where = " OrderID = '" + (orderID ?? string.Empty).Replace("'", "''") + "'";
            List<PelneLor.Model.OrderLeave> lv = bll.GetList(where);
            // With one row there is only the member's message. The reply box stays empty and
            // CommandArgument stays unset, so saving adds a new reply.
            if (lv.Count == 1)
            {
                uc = uccmmon.GetListByColumn("UID", lv[0].MemberID);
                string uname = "";
                if (uc.Count == 1)
                {
                    uname = uc[0].UserName;
                }
                Label1.Text = uname;
                Label2.Text = lv[0].CreateDate.ToString();
                Label3.Text = lv[0].Content;
            }
            else if (lv.Count == 2)
            {
                // With two rows, the row whose State is 1 fills the labels and the other row is
                // the reply. The reply fills TextBox1 and its ID is kept for updating. Zero rows,
                // or more than two, bind nothing.
                if (lv[0].State == 1)
                {
                    uc = uccmmon.GetListByColumn("UID", lv[0].MemberID);
                    string uname = "";
                    if (uc.Count == 1)
                    {
                        uname = uc[0].UserName;
                    }
                    Label1.Text = uname;
                    Label2.Text = lv[0].CreateDate.ToString();
                    Label3.Text = lv[0].Content;
                    TextBox1.Text = lv[1].Content;
                    Button1.CommandArgument = lv[1].ID.ToString();
                }
                else if (lv[1].State == 1)
                {
                    uc = uccmmon.GetListByColumn("UID", lv[0].MemberID);
                    string uname = "";
                    if (uc.Count == 1)
                    {
                        uname = uc[0].UserName;
                    }
                    Label1.Text = uname;
                    Label2.Text = lv[1].CreateDate.ToString();
                    Label3.Text = lv[1].Content;
                    TextBox1.Text = lv[0].Content;
                    Button1.CommandArgument = lv[0].ID.ToString();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.Model.OrderLeave model = new PelneLor.Model.OrderLeave();
            // CommandArgument is kept in view state across the postback. When it is empty, ID
            // stays null and the save becomes an Add; when it is set, the save becomes an Update.
            if (!string.IsNullOrEmpty(Button1.CommandArgument))
            {
                model.ID = Convert.ToInt32(Button1.CommandArgument);
            }
            model.OrderID = Convert.ToString(ViewState["OrderID"]);
            model.CreateDate = System.DateTime.Now;
            model.Content = WebUtility.replaceStr(TextBox1.Text);
            // State 0 marks the saved row as the reply, the opposite of the State 1 that
            // BindReLeave looks for.
            model.State = 0;
            try
            {
                if (model.ID.HasValue)
                {
                    bll.Update(model);
                    alert.show("回复信息已成功修改！");
                }
                else
                {
                    bll.Add(model);
                    alert.show("信息回复成功！");
                }
            }
            catch { }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the message list for the same order; passing true ends this response.
            Response.Redirect("leaveInfo.aspx?OrderID=" + Convert.ToString(ViewState["OrderID"]),true);
        }
    }
}
