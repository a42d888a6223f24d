/*
 * Lets an administrator edit the content of one order feedback record. Page_Load sends anyone
 * without an admin name or ID back to the index. On first load, or with a non-empty Event, it
 * reads the numeric ID query value and fills the form; a non-numeric ID redirects to
 * leaveInfo.aspx. The member ID and order ID ride in hidden fields and the creation date in
 * Label2, so Button1_Click can rebuild the whole record from the form and the query ID and pass it
 * to Update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;
using Shop.Web.UI;
using System.Collections.Generic;
namespace PelneLor.Web.Admin.Orders
{
    public class leaveModfy : System.Web.UI.Page
    {
        protected Label Label3;
        protected HiddenField HiddenField1;
        protected Label Label1;
        protected HiddenField HiddenField2;
        protected Label Label2;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Button Button1;
        protected Button Button2;

        private PelneLor.BLL.OrderLeave bll = new PelneLor.BLL.OrderLeave();
        /// <summary>
        /// Stored in ViewState so it survives postbacks. When unset it reads as an empty string.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        /// <summary>
        /// Set only on the first-render path, from the ID query value.
        /// </summary>
        public int IDS = 0;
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
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                if (WebUtility.isNumeric(Request.QueryString["ID"]))
                {
                    IDS = int.Parse(Request.QueryString["ID"]);
                    BindReLeave(IDS);
                }
                else
                {
                    Response.Redirect("leaveInfo.aspx");
                }
            }
        }
        //绑定订单号
        private void BindReLeave(int ID)
        {
            // The ID is an int that was parsed after the numeric check, so ID 12 gives the clause
            // " ID = 12".
            string where = " ID = " + ID;
            PelneLor.BLL.UserCommon bllUser = null;
            List<PelneLor.Model.OrderLeave> liorder = bll.GetList(where);

            if (liorder.Count >0)
            {
                string userName = "";
                bllUser = new PelneLor.BLL.UserCommon();
                // Only state 1 fills the form. Any other state leaves every field blank.
                switch (liorder[0].State)
                {
                    case 1:
                        HiddenField1.Value = liorder[0].MemberID.ToString();
                        orderId = liorder[0].OrderID;
                        HiddenField2.Value = orderId;
                        List<PelneLor.Model.UserCommon> ius = bllUser.GetListByColumn("UID", liorder[0].MemberID);
                        if (ius.Count == 1)
                        {
                            userName = ius[0].UserName;
                        }
                        Label1.Text = userName;

                        Label2.Text = liorder[0].CreateDate.ToString();
                        TextBox1.Text = liorder[0].Content;
                        break;

                }
                try
                {
                    switch (liorder[1].State)
                    {
                        case 1:
                            break;

                    }
                }
                catch
                { }

            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.Model.OrderLeave orderleave = new PelneLor.Model.OrderLeave();
            // The ID is parsed again from the query string, which stays in the URL across
            // postbacks. A missing or non-numeric value throws here, before the try block.
            orderleave.ID = int.Parse(Request.QueryString["ID"]);
            orderleave.MemberID = Convert.ToInt32(HiddenField1.Value);
            orderleave.OrderID = HiddenField2.Value;
            orderleave.Content = WebUtility.replaceStr(TextBox1.Text);
            // The creation date is parsed back from the text Label2 showed, so the original date
            // is written again unchanged.
            orderleave.CreateDate = DateTime.Parse(Label2.Text);
            // State is always written as 1, the only state this page loads into the form.
            orderleave.State = 1;
            try
            {
                this.bll.Update(orderleave);
                // The success notice appears only after Update returns without throwing. A failure
                // is caught and shows nothing.
                alert.show("反馈信息修改成功！");
            }
            catch
            {

            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Goes back to the feedback list, passing the order ID kept in the hidden field.
            Response.Redirect("leaveInfo.aspx?OrderID=" + HiddenField2.Value, true) ;
        }
    }
}
