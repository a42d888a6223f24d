/*
 * Adds or edits one product comment form field. Page_Load checks the edit permission when CF_ID is
 * numeric and the add permission otherwise. On first load, updateBind fills the controls from the
 * stored record for CF_ID. btnAdd_Click reads the controls and several raw posted values into the
 * shared model, then calls Amend when CF_ID is in the query string and Create otherwise. It
 * finishes with a message page pointing back to CommentForm_List.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Product
{
    public class CommentForm : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtProP_Filed;
        protected PelneLor.Web.Admin.Product.Control.ProductCategoriesList ProductCategoriesList1;
        protected System.Web.UI.WebControls.RadioButtonList rblProP_Term;
        protected System.Web.UI.WebControls.TextBox txtProP_Order;
        protected System.Web.UI.WebControls.TextBox txtProP_Value;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Label lblTitle;

        global::Shop.Web.UI.BasePage bp = null;
        PelneLor.Model.PelneLor_CommentBook model = new PelneLor.Model.PelneLor_CommentBook();
        PelneLor.BLL.PelneLor_CommentBook BLL = new PelneLor.BLL.PelneLor_CommentBook();
        #region//返回值
        /// <summary>
        /// These are the defaults used when no CF_ID is given; updateBind overwrites ProP_Type with
        /// the stored CF_Type.
        /// </summary>
        public string ProP_Type = "1";
        public string Pro_ID = "0";
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (WebUtility.isNumeric(Request.Params["CF_ID"]))
            {
                if (!PowerTree.PowerPass.isPass("013003004", PowerTree.PowerPanel.PowerType.edit))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有编辑评论表单的权限！", "../index.aspx");
                }
            }
            else
            {
                if (!PowerTree.PowerPass.isPass("013003002", PowerTree.PowerPanel.PowerType.add))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有添加评论表单的权限！", "../index.aspx");
                }
            }
            if (!IsPostBack)
            {
                updateBind();
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // When the posted cbProClass value is "1", the category list is stored as "0".
            // Otherwise the posted ProductCategories value is used, or "0" if it is empty.
            if (Convert.ToString(Request.Params["cbProClass"]) != "1")
            {
                model.CF_ProClassList = string.IsNullOrEmpty(Request.Params["ProductCategories"]) ? "0" : Request.Params["ProductCategories"];
            }
            else
            {
                model.CF_ProClassList = "0";
            }
            model.CF_Name = txtProP_Filed.Text;
            // ddlProType is read from the raw form post, so a missing value throws at ToString.
            model.CF_Type = Convert.ToInt32(Request.Params["ddlProType"].ToString());
            // Types 4 and 5 ignore the value textbox and store "0". CF_Text then copies whatever
            // CF_Value holds.
            if (model.CF_Type != 4 && model.CF_Type != 5)
            {
                model.CF_Value = txtProP_Value.Text;
            }
            else
            {
                model.CF_Value = "0";
            }
            model.CF_Text = model.CF_Value; model.CF_Required = Convert.ToInt32(rblProP_Term.SelectedValue);
            // Non-numeric order text makes Convert.ToInt32 throw FormatException.
            model.CF_Order = Convert.ToInt32(txtProP_Order.Text);
            // The presence of CF_ID in the query string selects update. The id is parsed with
            // int.Parse, so non-numeric text throws.
            if (!string.IsNullOrEmpty(Request.QueryString["CF_ID"]))
            {
                model.CF_ID = int.Parse(Request.QueryString["CF_ID"]);
                BLL.Amend(model);
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageRight("=商品评论表单修改成功。", "CommentForm_List.aspx");
            }
            else
            {
                // Create is treated as successful only when it returns a positive number.
                if (BLL.Create(model) > 0)
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageRight("=商品评论表单定制成功。", "CommentForm_List.aspx");
                }
                else
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，添加失败，请重试！", "CommentForm_List.aspx");
                }
            }
        }

        /// <summary>
        /// Does nothing without CF_ID. Otherwise it fills the controls from the first record
        /// GetModel returns and switches the titles and button text to the edit wording.
        /// </summary>
        protected void updateBind()
        {
            if (!string.IsNullOrEmpty(Request.QueryString["CF_ID"]))
            {
                try
                {
                    List<PelneLor.Model.PelneLor_CommentBook> modelu = BLL.GetModel(int.Parse(Request.QueryString["CF_ID"]));
                    if (model.CF_ProClassList == "")
                    {
                        Pro_ID = "0";
                    }
                    else
                    {
                        ProductCategoriesList1.StrProID=modelu[0].CF_ProClassList;
                    }
                    ProP_Type = Convert.ToString(modelu[0].CF_Type);
                    txtProP_Filed.Text = modelu[0].CF_Name;
                    txtProP_Order.Text = Convert.ToString(modelu[0].CF_Order);
                    txtProP_Value.Text = modelu[0].CF_Value;
                    // SelectedValue must match an item in rblProP_Term; a stored value with no
                    // matching item throws and ends in the catch.
                    rblProP_Term.SelectedValue = Convert.ToString(modelu[0].CF_Required);
                    lblTitle.Text = "修改商品评论表单";
                    Label1.Text = "修改商品评论表单";
                    btnAdd.Text = "修 改";
                }
                catch (Exception ex)
                {
                    // An unparsable id, an empty result from indexing modelu[0], or any control
                    // error is shown to the user as the exception message.
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError(ex.Message, "CommentForm_List.aspx");
                }
            }
        }
    }
}
