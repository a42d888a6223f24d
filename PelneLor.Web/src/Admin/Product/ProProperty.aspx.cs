/*
 * Adds or edits an extended product property. Page_Load checks the edit permission when the query
 * holds a numeric Prop_ID and the add permission otherwise, then on first load fills the form from
 * the stored record. The save handler builds the model from the form, from a hidden
 * comma-separated list of category IDs and from a posted ddlProType value. It calls Update when
 * ProP_ID is present and Add when it is not.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;


namespace PelneLor.Web.Admin.Product
{
    public class ProProperty : System.Web.UI.Page
    {
        protected Label Label1;
        protected TextBox txtProP_Filed;
        protected TextBox tbProductClass;
        protected HiddenField ClassID;
        protected HtmlGenericControl showClassTF;
        protected RadioButtonList rblProP_Term;
        protected TextBox txtProP_Order;
        protected TextBox txtProP_Value;
        protected CheckBoxList cbControl;
        protected Button btnAdd;
        protected Label lblTitle;

        PelneLor.Model.PelneLor_ProProperty model = new PelneLor.Model.PelneLor_ProProperty();
        PelneLor.BLL.PelneLor_ProProperty BLL = new PelneLor.BLL.PelneLor_ProProperty();
        /// <summary>
        /// Defaults to type 1; updateBind replaces it with the stored type, so it reflects the
        /// record being edited.
        /// </summary>
        public string ProP_Type = "1";
        public string Pro_ID = "0";
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Query string lookup ignores case, so Prop_ID and ProP_ID read the same value.
            if (PelneLor.Common.WebUtility.isNumeric(Request.QueryString["Prop_ID"]))
            {
                ///设置权限
                if (!PowerTree.PowerPass.isPass("001003004", PowerTree.PowerPanel.PowerType.编辑权限))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有修改商品属性的权限！", "../index.aspx");
                }
            }
            else
            {
                if (!PowerTree.PowerPass.isPass("001003002", PowerTree.PowerPanel.PowerType.添加权限))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有添加商品属性的权限！", "../index.aspx");
                }
            }
            if (!IsPostBack)
            {
                updateBind();
            }
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The hidden field holds the selected category IDs separated by commas; an empty value
            // is stored as "0".
            model.Pro_ID = (string.IsNullOrEmpty(ClassID.Value)?"0": ClassID.Value);
            model.ProP_Filed = txtProP_Filed.Text;
            // ddlProType is read from the raw request rather than from a server control. If it is
            // missing, the ToString call throws.
            model.ProP_Type = Convert.ToInt32((Request.Params["ddlProType"]).ToString());
            // Types 4 and 5 always store an empty value, whatever the text box holds.
            if (model.ProP_Type != 4 && model.ProP_Type != 5)
            {
                model.ProP_Value = txtProP_Value.Text;
            }
            else
            {
                model.ProP_Value = "";
            }
            model.ProP_Term = Convert.ToInt32(rblProP_Term.SelectedValue);
            // A non-numeric order text makes Convert.ToInt32 throw before anything is saved.
            model.ProP_Order = Convert.ToInt32(txtProP_Order.Text);

            if (!string.IsNullOrEmpty(Request.QueryString["ProP_ID"]))
            {
                model.ProP_ID = int.Parse(Request.QueryString["ProP_ID"]);
                this.BLL.Update(model);
                bp.PageRight("商品扩展属性修改成功！。<li><a href=\"ProProperty_List.aspx\" class=\"reshow\">返回扩展属性管理</a></li>", "ProProperty_List.aspx", true);
            }
            else
            {
                // Add returning 0 is treated as failure, and the user is sent back with
                // history.back.
                if (this.BLL.Add(model) != 0)
                {
                    bp.PageRight("商品扩展属性添加成功！。<li><a href=\"ProProperty_List.aspx\" class=\"reshow\">返回扩展属性管理</a></li>", "ProProperty_List.aspx", true);
                }
                else
                {
                    bp.PageError("对不起，操作失败，请重试！", "javascript:history.back();", true);
                }
            }
        }

        protected void updateBind()
        {
            if (!string.IsNullOrEmpty(Request.QueryString["ProP_ID"]))
            {
                try
                {
                    string CateStr = "";
                    ///返回修改的属性
                    System.Collections.Generic.List<PelneLor.Model.PelneLor_ProProperty> model = this.BLL.GetModel(int.Parse(Request.QueryString["ProP_ID"]));
                    ClassID.Value = model[0].Pro_ID;
                    PelneLor.BLL.Pro_Categories pc = new PelneLor.BLL.Pro_Categories();
                    if (model[0].Pro_ID != string.Empty)
                    {
                        // Each ID is resolved to its category name and the names are joined with
                        // commas, skipping IDs that match nothing. For example, "3,7" where only 3
                        // exists shows just the name of category 3. A non-numeric piece makes
                        // Convert.ToInt32 throw.
                        string[] cateArr = model[0].Pro_ID.Split(new char[] { ',' });
                        for (int i = 0; i < cateArr.Length; i++)
                        {
                            System.Collections.Generic.List<PelneLor.Model.Pro_Categories> cates = pc.GetId(Convert.ToInt32(cateArr[i]));
                            if (cates.Count > 0)
                            {
                                if (string.IsNullOrEmpty(CateStr))
                                {
                                    CateStr = cates[0].ProC_CategroiesName;
                                }
                                else
                                {
                                    CateStr = CateStr + "," + cates[0].ProC_CategroiesName;
                                }
                            }
                        }
                    }
                    tbProductClass.Text = CateStr;
                    ProP_Type = Convert.ToString(model[0].ProP_Type);
                    txtProP_Filed.Text = model[0].ProP_Filed;
                    txtProP_Order.Text = Convert.ToString(model[0].ProP_Order);
                    txtProP_Value.Text = model[0].ProP_Value;
                    // Setting SelectedValue to a value the list lacks throws, and the catch
                    // rethrows it.
                    rblProP_Term.SelectedValue = Convert.ToString(model[0].ProP_Term);
                    lblTitle.Text = "修改商品扩展属性";
                    Label1.Text = "修改商品扩展属性";
                    btnAdd.Text = "修 改";
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
