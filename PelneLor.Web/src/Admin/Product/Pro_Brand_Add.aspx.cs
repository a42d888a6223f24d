/*
 * Adds a product brand, where brands form a tree: Brand_CategoriesID holds the parent's Brand_ID,
 * and 0 marks a top-level brand. Page_Load checks the add permission and builds the first-level
 * select HTML into StairSelectList. The two AjaxPro methods return the select lists for deeper
 * levels as the user clicks down the tree. Button1_Click reads the posted choices into a model,
 * uploads the required image, gives the brand a sort position under its first-level parent, and
 * saves it through ProB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_Brand_Add : System.Web.UI.Page
    {
        PelneLor.BLL.Pro_Brand ProB = new PelneLor.BLL.Pro_Brand();
        /// <summary>
        /// Used only for its PageError and PageRight message pages.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        /// <summary>
        /// Runs on every request, postbacks included, before Button1_Click, so the permission check
        /// and first-level rendering repeat on each post.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //AjaxPro
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Pro_Brand_Add));

            //权限检查
            if (!PowerTree.PowerPass.isPass("001002002", PowerTree.PowerPanel.PowerType.add))
            {
                bp.PageError("对不起，你没有添加商品品牌的权限！", "../index.aspx");
            }
            StairCategoriesSel();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.Model.Pro_Brand model = new PelneLor.Model.Pro_Brand();

            // When the cbType box is ticked but ClassID is empty, both category-link fields keep
            // the model's defaults.
            if (!string.IsNullOrEmpty(Request.Form["cbType"]))
            {
                if (ClassID.Value != null && ClassID.Value != string.Empty)
                {
                    model.Brand_ProCategoriesID = ClassID.Value;
                    model.Brand_WhetherCa = true;
                }
            }
            else
            {
                model.Brand_ProCategoriesID = "";
                model.Brand_WhetherCa = false;
            }

            // The parent is chosen in this order: the rpitchon box makes the brand top-level
            // (parent 0); otherwise a posted second-level selection wins over the first-level one.
            // Every branch takes the name from the StairCategories field.
            if (Request.Form["rpitchon"] == "on")
            {
                model.Brand_CategoriesID = 0;
                model.Brand_Name = Request.Form["StairCategories"].ToString();
            }
            else
            {
                if (Request.Params["SecondaryCategoriesSel"] != null && Request.Params["StairCategoriesSel"] != null)
                {
                    model.Brand_CategoriesID = Convert.ToInt32(Request.Form["SecondaryCategoriesSel"]);
                    model.Brand_Name = Request.Form["StairCategories"].ToString();
                }
                else
                {
                    // Convert.ToInt32 of a missing field (null) gives 0, so with nothing selected
                    // the brand is filed as top-level.
                    model.Brand_CategoriesID = Convert.ToInt32(Request.Params["StairCategoriesSel"]);
                    model.Brand_Name = Request.Form["StairCategories"].ToString();
                }
            }


            model.Brand_Description = tbDescription.Text.Trim();

            // An image is mandatory: with no file chosen, the error page is shown and Response.End
            // stops the request before anything is saved.
            if (!string.IsNullOrEmpty(FileUpload.FileName.ToString()))
            {
                string picPath = UploadCommonImage.UploadPicFile(FileUpload, "YXUploadFile/Brand", "brand", "images");
                // The upload helper's result is treated as failed whenever it contains "error".
                if (picPath.IndexOf("error") == -1)
                {
                    model.Brand_Images = picPath;
                }
                else
                {
                    bp.PageError("图片上传失败！", "Brand_List.aspx");
                    Response.End();
                }
            }
            else
            {
                bp.PageError("图你设置该品牌图片为：包含缩略图片，但你当前尚未选择所要上传的图片或直接在 [缩略图片路径]中输入指定图片路径，请检查！", "Brand_List.aspx");
                Response.End();
            }

            // Builds Brand_Attirbute by joining the selected values' digits with no separator. For
            // items 1 (unselected), 2 and 3 (selected), the flag starts at 0: item 1 sets "0",
            // item 2 replaces it with "2" and sets the flag to 1, and item 3 appends to give "23".
            // If nothing is selected, the result is "0" with flag 0. An empty list leaves both
            // fields untouched.
            foreach (ListItem li in tbBrandProperty.Items)
            {
                if (li.Selected)
                {
                    //品牌属性
                    model.Brand_Attirbute = (model.Brand_tuijian == 1 ? model.Brand_Attirbute : "") + int.Parse(li.Value);
                    model.Brand_tuijian = 1;
                }
                else if (model.Brand_tuijian != 1)
                {
                    model.Brand_Attirbute = "0";
                    model.Brand_tuijian = 0;
                }
            }
            // The sort position defaults to 1. Otherwise it is one more than the first record
            // GetList returns for the first-level parent, provided that record's Brand_px is not
            // 0. For example, a first record with px 4 gives 5.
            int px = 1;
            string where;
            if (Request.Params["StairCategoriesSel"] == "0")
            {
                where = " Brand_CategoriesID=0";
                List<PelneLor.Model.Pro_Brand> Lists = ProB.GetList(where);
                if (Lists.Count != 0)
                {
                    if (Lists[0].Brand_px != 0)
                    {
                        px = Lists[0].Brand_px + 1;
                    }
                }
            }
            else
            {
                // A value that does not parse leaves stairID at 0.
                int stairID;
                int.TryParse(Request.Params["StairCategoriesSel"], out stairID);
                where = " Brand_CategoriesID ='" + stairID + "' ";
                List<PelneLor.Model.Pro_Brand> Lists = ProB.GetList(where);
                if (Lists.Count != 0)
                {
                    if (Lists[0].Brand_px != 0)
                    {
                        px = Lists[0].Brand_px + 1;
                    }
                }
            }
            model.Brand_px = px;

            // Create returning 0 is treated as success.
            if (ProB.Create(model) == 0)
            {
                bp.PageRight("商品品牌添加成功。<li><a href='Brand_Add.aspx'>继续添加</a></li>", "Brand_List.aspx");
            }
            else
            {
                bp.PageError("商品品牌添加失败！", "Brand_List.aspx");
            }
            // Page_Load rendered the list before this insert, so it is rebuilt here to include the
            // new brand.
            tbDescription.Text = string.Empty;
            StairCategoriesSel();
        }


        /// <summary>
        /// 商品品牌关联第一级
        /// </summary>
        protected void StairCategoriesSel()
        {

            //- 顶级
            List<PelneLor.Model.Pro_Brand> Lists = ProB.GetListByColumn("Brand_CategoriesID", 0);

            // Each top-level brand costs one more query to find whether it has children; those
            // that do get a ">>" marker. Names are HTML-encoded, and IDs are written as option
            // values. Clicking an option calls the client function Stair with the brand ID.
            System.Text.StringBuilder sbStr = new System.Text.StringBuilder();
            sbStr.Append("<select id=\"StairCategoriesSel\" name=\"StairCategoriesSel\" size=\"8\"  style=\"width:200px\" onclick=\"Stair(this.value)\">");
            if (Lists.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Brand dr in Lists)
                {
                    List<PelneLor.Model.Pro_Brand> Lists2 = ProB.GetListByColumn("Brand_CategoriesID", Convert.ToInt32(dr.Brand_ID));
                    if (Lists2.Count > 0)
                    {
                        sbStr.Append("<option value=" + dr.Brand_ID + " >" + HttpUtility.HtmlEncode(dr.Brand_Name) + "<span style='color:#303030'>&nbsp;&nbsp;&gt;&gt;</span></option>");
                    }
                    else
                        sbStr.Append("<option value=" + dr.Brand_ID + " >" + HttpUtility.HtmlEncode(dr.Brand_Name) + "</option>");
                }
            }
            sbStr.Append("</select>");
            StairSelectList = sbStr.ToString();
        }
        /// <summary>
        /// Holds the select HTML built by StairCategoriesSel; being protected, the page markup
        /// class can read it.
        /// </summary>
        protected string StairSelectList;

        /// <summary>
        /// 商品品牌关联第二级
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string SecondaryCategories(int CatagoriesID)
        {

            //- 二级
            List<PelneLor.Model.Pro_Brand> Lists = ProB.GetListByColumn("Brand_CategoriesID", CatagoriesID);

            // Builds the same structure as the first level, but named SecondaryCategoriesSel,
            // which Button1_Click reads as the parent, and wired to the client function Secondary.
            System.Text.StringBuilder sbStr = new System.Text.StringBuilder();
            sbStr.Append("<select id=\"SecondaryCategoriesSel\" name=\"SecondaryCategoriesSel\" size=\"8\"  style=\"width:200px\" onclick=\"Secondary(this.value)\">");
            if (Lists.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Brand dr in Lists)
                {
                    List<PelneLor.Model.Pro_Brand> Lists2 = ProB.GetListByColumn("Brand_CategoriesID", Convert.ToInt32(dr.Brand_ID));
                    if (Lists2.Count > 0)
                    {
                        sbStr.Append("<option value=" + dr.Brand_ID + " >" + HttpUtility.HtmlEncode(dr.Brand_Name) + "&nbsp;&nbsp;&gt;&gt;</span></option>");
                    }
                    else
                        sbStr.Append("<option value=" + dr.Brand_ID + " >" + HttpUtility.HtmlEncode(dr.Brand_Name) + "</option>");
                }
            }
            sbStr.Append("</select>");

            return sbStr.ToString();
        }
        /// <summary>
        /// Returns the third-level list for CatagoriesID. It still marks options that have
        /// children, but it attaches no click handler, so the tree goes no deeper from here.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string ThirdClassCategories(int CatagoriesID)
        {

            //- Third Categories
            List<PelneLor.Model.Pro_Brand> Lists = ProB.GetListByColumn("Brand_CategoriesID", CatagoriesID);

            System.Text.StringBuilder sbStr = new System.Text.StringBuilder();
            sbStr.Append("<select id=\"ThirdClassCategoriesSel\" name=\"ThirdClassCategoriesSel\" size=\"8\"  style=\"width:200px\">");
            if (Lists.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Brand dr in Lists)
                {
                    List<PelneLor.Model.Pro_Brand> Lists2 = ProB.GetListByColumn("Brand_CategoriesID", Convert.ToInt32(dr.Brand_ID));
                    if (Lists2.Count > 0)
                    {
                        sbStr.Append("<option value=" + dr.Brand_ID + " >" + HttpUtility.HtmlEncode(dr.Brand_Name) + "&nbsp;&nbsp;&gt;&gt;</span></option>");
                    }
                    else
                        sbStr.Append("<option value=" + dr.Brand_ID + " >" + HttpUtility.HtmlEncode(dr.Brand_Name) + "</option>");
                }
            }
            sbStr.Append("</select>");

            return sbStr.ToString();
        }
    }
}
