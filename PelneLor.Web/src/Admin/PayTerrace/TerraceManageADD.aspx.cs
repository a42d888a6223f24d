/*
 * Add-and-edit form for one TerraceManage payment-platform record. A Pro_ID in the request selects
 * edit mode: the first load checks the modify permission and fills the controls from that record.
 * Without Pro_ID, the first load checks only the add permission. Values that have no input control
 * travel in ViewState between the load and the save. Button1_Click builds a new model from the
 * controls and then amends or creates the record, checking the matching permission again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using Shop.Web.UI;
using PowerTree;
namespace PelneLor.Web.Admin.PayTerrace
{
    public partial class TerraceManageADD : System.Web.UI.Page
    {
        private PelneLor.BLL.TerraceManage dataCA = new PelneLor.BLL.TerraceManage();
        /// <summary>
        /// Created only when a permission check fails on first load.
        /// </summary>
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["Pro_ID"] != null)
                {
                    //权限检查
                    if (!PowerPass.isPass("009002004", PowerPanel.PowerType.Modify))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改此项的权限！", "../index.aspx");
                    }
                    // A non-numeric Pro_ID makes Convert.ToInt32 throw before any control is
                    // filled.
                    PelneLor.Model.TerraceManage model = dataCA.GetId(Convert.ToInt32(Request["Pro_ID"]));
                    txtptmc.Text = model.TM_name;
                    txtmy.Text = model.TM_key;
                    txtshid.Text = (model.TM_Seller).ToString();
                    txtssfl.Text = (model.TM_Expenses).ToString();
                    TextBox1.Text = model.TM_paixu.ToString();
                    ddPayment.SelectedValue = model.TM_Payment.ToString();
                    tbAccount.Text = model.TM_Account;
                    // These values have no input control, so ViewState carries them to
                    // Button1_Click; without it an edit would overwrite them with 0.
                    this.ViewState["szz"] = model.TM_Sz.ToString();
                    this.ViewState["PutoutTy"] = model.TM_PutoutTypeID.ToString();
                    this.ViewState["PutoutID"] = model.TM_PutoutID.ToString();
                    szsz.SelectedValue = model.TM_Sz.ToString();
                }
                else
                {
                    //权限检查
                    if (!PowerPass.isPass("009002002", PowerPanel.PowerType.Add))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有添加此项的权限！", "../index.aspx");
                    }
                }

            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.Model.TerraceManage model = new PelneLor.Model.TerraceManage();
            BasePage BaseCS = new BasePage();

            model.TM_name = txtptmc.Text.Trim();
            model.TM_key = txtmy.Text.Trim();
            model.TM_Seller = txtshid.Text.Trim();
            model.TM_Sz = Convert.ToInt32(szsz.SelectedValue);
            model.TM_Payment = Convert.ToInt32(ddPayment.SelectedValue);
            // When the page opened without Pro_ID, neither key is in ViewState, so both values
            // default to 0.
            model.TM_PutoutID = this.ViewState["PutoutID"] != null ? Convert.ToInt32(this.ViewState["PutoutID"].ToString()) : 0;
            model.TM_PutoutTypeID = this.ViewState["PutoutTy"] != null ? Convert.ToInt32(this.ViewState["PutoutTy"].ToString()) : 0;
            // The sort order must be a whole number; empty or non-numeric text makes
            // Convert.ToInt32 throw.
            model.TM_paixu = Convert.ToInt32(TextBox1.Text.Trim());
            model.TM_Account = tbAccount.Text;            
            // An empty fee box is saved as 0: "" becomes "0" and converts to 0m.
            if (txtssfl.Text == string.Empty)
            {
                txtssfl.Text = "0";
            }
            model.TM_Expenses = Convert.ToDecimal(txtssfl.Text.Trim());
            // The permission is checked again on postback, and the return stops the save when the
            // check fails.
            if (Request["Pro_ID"] != null)
            {
                //权限检查
                if (!PowerPass.isPass("009002004", PowerPanel.PowerType.Modify))
                {
                    BaseCS.PageError("对不起，你没有修改此项的权限！", "../index.aspx");
                    return;
                }
                // The record id comes from the request, so the model built above replaces every
                // listed field of that record.
                model.TM_ID = Convert.ToInt32(Request["Pro_ID"]);
                dataCA.Amend(model);
                BaseCS.PageRight("修改支付平台信息成功！", "TerraceManagelist.aspx");
            }
            else
            {
                //权限检查
                if (!PowerPass.isPass("009002002", PowerPanel.PowerType.Add))
                {
                    BaseCS.PageError("对不起，你没有添加此项的权限！", "../index.aspx");
                    return;
                }
                dataCA.Create(model);
                BaseCS.PageRight("添加支付平台信息成功!", "TerraceManagelist.aspx");
            }

        }

        /// <summary>
        /// Payment type "1" disables the szsz choice; any other value enables it.
        /// </summary>
        protected void ddPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddPayment.SelectedValue.ToString() != "1")
            {
                szsz.Enabled = true;
            }
            else
            {
                szsz.Enabled = false;
            }
        }
}
}
