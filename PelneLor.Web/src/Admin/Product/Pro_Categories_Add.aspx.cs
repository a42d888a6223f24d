/*
 * Adds a new product category or edits an existing one, depending on whether an id query value was
 * given. On the first request Page_Load checks the right, splits id into the parent and category
 * IDs kept in ViewState, and fills the name, description and parent boxes. ClassID carries the
 * chosen parent ID to the postback. Button1_Click then builds a model from the form and either
 * calls Create, or calls Amend after refusing a parent that is the category itself or lies below
 * it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using DatePicker;
using PowerTree;

namespace PelneLor.Web.Admin.Product
{
    public class Pro_Categories_Add : System.Web.UI.Page
    {        
        protected System.Web.UI.WebControls.Label ProductCategires;
        protected System.Web.UI.WebControls.Label Label2;
        protected PelneLor.Web.Admin.Control.ProductCategories ProductCategories;
        protected System.Web.UI.WebControls.TextBox tbCategriesName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox tbDescription;
        protected System.Web.UI.WebControls.TextBox tbProductClass;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.HiddenField ClassID;
        //调用分类类
        PelneLor.BLL.Pro_Categories dataCA = new PelneLor.BLL.Pro_Categories();
        //BasePage 公用页面基类
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Edit mode is entered only on the first GET that carries a non-empty id; every other
            // request, including any postback, takes the else branch.
            if (!IsPostBack && Request["id"] != null && Request["id"] != string.Empty)
            {
                if (!PowerTree.PowerPass.isPass("001001004", PowerTree.PowerPanel.PowerType.Edit))
                {
                    bp.PageError("对不起，你没有编辑商品分类的权限！", "../index.aspx");
                }
                ProductCategires.Text = "修改商品分类";
                Label2.Text = "修改商品分类";
                PelneLor.BLL.Pro_Categories bll = new PelneLor.BLL.Pro_Categories();
                string idList = Request["id"].ToString();
                // id is expected as two parts joined by an underscore, e.g. "5_12" stores CID "5"
                // and ID "12"; ID is the category being edited, and its presence in ViewState
                // tells Button1_Click to update instead of insert.
                ViewState["CID"] = idList.Substring(0, idList.IndexOf("_", 0));
                ViewState["ID"] = idList.Split('_')[1];
                ViewState["URL"] = Request.UrlReferrer;
                List<PelneLor.Model.Pro_Categories> listch = bll.GetId(Convert.ToInt32(ViewState["ID"]));
                if (listch.Count > 0)
                {
                    tbCategriesName.Text = listch[0].ProC_CategroiesName.ToString();
                    tbDescription.Text = listch[0].ProC_Description;
                    ClassID.Value = ViewState["CID"].ToString();
                    // A parent ID of 0 marks a top-level category, so the parent box is left empty
                    // and ClassID becomes 0; otherwise the parent is looked up to show its name
                    // and take its ID.
                    if (listch[0].ProC_CategroiesID.ToString() == "0")
                    {
                        tbProductClass.Text = "";
                        ClassID.Value = "0";
                    }
                    else
                    {
                        List<PelneLor.Model.Pro_Categories> listch1 = bll.GetId(Convert.ToInt32(listch[0].ProC_CategroiesID));
                        if (listch1.Count > 0)
                        {
                            tbProductClass.Text = listch1[0].ProC_CategroiesName;
                            ClassID.Value = listch1[0].ProC_ID.ToString();
                        }
                    }
                }
            }
            else
            {
                // Because postbacks land here too, the Create right is also checked when an edited
                // category is saved.
                if (!PowerTree.PowerPass.isPass("001001002", PowerTree.PowerPanel.PowerType.Create))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有添加商品分类的权限！", "../index.aspx");
                }
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            int id = 0;
            // An empty ClassID means no parent was chosen, so the category is saved at the top
            // level with parent 0.
            if (ClassID.Value != string.Empty)
            {
                id = Convert.ToInt32(ClassID.Value);
            }
            else
            {
                id = 0;
            }
            PelneLor.Model.Pro_Categories modelP = new PelneLor.Model.Pro_Categories();
            modelP.ProC_CategroiesID = id;
            modelP.ProC_CategroiesName = tbCategriesName.Text.Trim().ToString();
            modelP.ProC_Description = tbDescription.Text.Trim();
            if (ViewState["ID"] != null)
            {
                // Loads the chosen parent and splits its comma-separated ProC_ParentPath; if the
                // edited category's ID appears there, the parent is one of its descendants.
                // Example: editing 12 with parent 30 whose path is "0,5,12" is refused, as is
                // choosing 12 itself.
                List<PelneLor.Model.Pro_Categories> list11 = dataCA.GetId(id);
                if (list11.Count > 0)
                {
                    string path = list11[0].ProC_ParentPath;
                    string[] p = path.Split(',');
                    for (int i = 0; i < p.Length; i++)
                    {
                        if (p[i].ToString() == ViewState["ID"].ToString() || id.ToString() == ViewState["ID"].ToString())
                        {
                            Label1.Text = "所选择的上级分类不能是当前分类或者当前分类的下级分类!";
                            return;
                        }
                    }
                }
                modelP.ProC_ID = Convert.ToInt32(ViewState["ID"]);
                if (dataCA.Amend(modelP) > 0)
                {
                    bp.PageRight("商品分类修改成功。<li><a href='Pro_Categories_Add.aspx'>添加</a></li>", "Pro_Categories_List.aspx");
                }
                else
                {
                    bp.PageError("商品分类修改失败。", "Pro_Categories_List.aspx");
                }
            }
            else
            {
                // Create counts as successful when it returns 0, unlike Amend, which succeeds when
                // it returns more than 0.
                if (dataCA.Create(modelP) == 0)
                {
                    bp.PageRight("商品分类添加成功。<li><a href='Pro_Categories_Add.aspx'>继续添加</a></li>", "Pro_Categories_List.aspx");
                }
                else
                {
                    bp.PageError("商品分类添加失败。", "Pro_Categories_List.aspx");
                }
            }
        }
    }
}
