/*
 * Admin page for editing one product brand and its place in a brand hierarchy of up to three
 * levels, where Brand_CategoriesID holds the parent brand's ID and 0 marks a top-level brand. On
 * first load it parses the "CID_ID" request id, loads the brand into the server controls and
 * builds raw HTML fragments: the cbType checkbox, the rpitchon radio, three linked brand lists and
 * a multi-select of product categories. On postback, Button1_Click reads those hand-built fields
 * from Request.Form together with the server controls, optionally uploads a new image and saves
 * through Amend. ViewState carries the brand ID, CID and current image from the first load to the
 * save. SecondaryCategories and ThirdClassCategories are registered with AjaxPro so that client
 * script can rebuild the lower lists.
 */
using System;
using PelneLor.BLL;
using PelneLor.Model;
using System.Text;
using System.Web;
using AjaxPro;
using PelneLor.Common;
using Shop.Web.UI;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Product
{
    public class Brand_Edit : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label2;
        /// <summary>
        /// Holds the comma-separated product category IDs as stored on the brand; Button1_Click
        /// saves this value as Brand_ProCategoriesID when cbType is posted.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField ClassID;
        /// <summary>
        /// Item values must be integers, because Button1_Click passes each selected value to
        /// int.Parse.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList tbBrandProperty;
        protected System.Web.UI.WebControls.TextBox tbProductClass;
        protected System.Web.UI.WebControls.FileUpload FileUpload;
        protected System.Web.UI.WebControls.TextBox tbDescription;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label lbInfo;

        /// <summary>
        /// HTML fragments built on first load: the first-level brand list, the second-level list,
        /// the third-level list, the HTML-encoded brand name, the cbType checkbox and the rpitchon
        /// radio.
        /// </summary>
        protected string StairSelectList;
        protected string SecondaryCategoriesList;
        protected string ThirdClassCategoriesList;
        protected string StairCategories;
        protected string cdType;
        protected string rpitchon;

        /// <summary>
        /// One business-layer instance that every builder method below uses for its queries.
        /// </summary>
        PelneLor.BLL.Pro_Brand ProB = new PelneLor.BLL.Pro_Brand();
        BasePage bp = new BasePage();
        
        /// <summary>
        /// Product category multi-select markup, filled by SelectContent.
        /// </summary>
        protected string SelectList = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers this page type with AjaxPro so client script can call the [AjaxMethod]
            // members below.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Brand_Edit));
            // Requires modify rights on the power code "001002004". PageError's effect on the rest
            // of the request depends on BasePage.
            if (!PowerTree.PowerPass.isPass("001002004", PowerTree.PowerPanel.PowerType.修改))
            {
                bp.PageError("对不起，你没有编辑商品品牌的权限！", "../index.aspx");
            }
            // Loads the brand only on the first GET that has a non-empty id, so a postback keeps
            // what the user typed.
            if (!IsPostBack && Request["id"] != null && Request["id"] != string.Empty)
            {
                string aID = Request["id"].ToString();
                // The id must look like "CID_ID". For "12_45", CID becomes "12" and ID becomes
                // "45". Without an underscore, IndexOf returns -1 and Substring throws.
                ViewState["CID"] = aID.Substring(0, aID.IndexOf("_", 0));
                ViewState["URL"] = Request.UrlReferrer;
                // Takes everything after the first underscore. CID is used later by
                // SecondaryCategories to pick the selected option.
                ViewState["ID"] = aID.Substring(aID.IndexOf("_", 0) + 1, aID.Length - aID.IndexOf("_", 0) - 1);

                // Convert.ToInt32 throws if the part after the underscore is not numeric.
                BrandContent(Convert.ToInt32(ViewState["ID"]));
            }
        }

        //取出要修改的商品信息
        protected void BrandContent(int id)
        {
            // Looks the brand up by its own ID. If nothing matches, every control and fragment
            // stays at its default.
            List<PelneLor.Model.Pro_Brand> list = ProB.GetListByColumn("Brand_ID", id);
            string TotalName = "";
            if (list.Count > 0)
            {

                //根据商品品牌对应Id，获取商品分类名称
                PelneLor.BLL.Pro_Categories procs = new PelneLor.BLL.Pro_Categories();
                // Builds a display string of category names. For a stored value "3,7", both IDs
                // are looked up and the text box shows "NameOf3,NameOf7". IDs with no matching
                // category are skipped.
                if (list[0].Brand_ProCategoriesID != string.Empty)
                {
                    // Every element must parse as an integer, so an empty element such as one left
                    // by a trailing comma makes Convert.ToInt32 throw.
                    string[] s = list[0].Brand_ProCategoriesID.Split(',');
                    for (int i = 0; i < s.Length; i++)
                    {
                        List<PelneLor.Model.Pro_Categories> ss = procs.GetId(Convert.ToInt32(s[i]));
                        if (ss.Count > 0)
                        {
                            if (string.IsNullOrEmpty(TotalName))
                            {
                                TotalName = ss[0].ProC_CategroiesName;
                            }
                            else
                            {
                                TotalName = TotalName + "," + ss[0].ProC_CategroiesName;
                            }
                        }
                    }

                }
                tbProductClass.Text = TotalName;

                // The raw ID list goes into the hidden field, and that field is what the save
                // reads back.
                ClassID.Value = list[0].Brand_ProCategoriesID.ToString();
                // HTML-encoded because this string is emitted as markup, not through a server
                // control.
                StairCategories = HttpUtility.HtmlEncode(list[0].Brand_Name);
                // The checkbox is rendered checked when the brand is tied to product categories.
                // Its click toggles the LlCategories element, and Button1_Click treats any posted
                // cbType value as checked.
                if (Convert.ToBoolean(list[0].Brand_WhetherCa))
                {
                    cdType = "<input id=\"cbType\" name=\"cbType\" type=\"checkbox\" onclick=\"javascript:this.checked==true?document.getElementById('LlCategories').style.display='':document.getElementById('LlCategories').style.display='none';\" checked/>";
                }
                else
                {
                    cdType = "<input id=\"cbType\" name=\"cbType\" type=\"checkbox\" onclick=\"javascript:this.checked==true?document.getElementById('LlCategories').style.display='':document.getElementById('LlCategories').style.display='none';\"/>";
                }
                // A parent ID of 0 means the brand is itself top level, so no first-level entry is
                // selected and the lower lists are queried with -1.
                if (list[0].Brand_CategoriesID == 0)
                {
                    StairCategoriesSel(0);
                    SecondaryCategoriesList = SecondaryCategories(-1);
                    ThirdClassCategoriesList = ThirdClassCategories(-1);
                    // The radio is rendered checked only for top-level brands. Posting it as "on"
                    // makes the save store parent 0.
                    rpitchon = "<input id=\"rpitchon\" name=\"rpitchon\" type=\"radio\" onclick=\"javascript:document.getElementById('CategoriesValue').innerHTML='一级分类：';this.checked=true;\" checked/>";
                }
                else
                {
                    // Loads the parent brand to find out how deep the edited brand sits.
                    List<PelneLor.Model.Pro_Brand> is0 = ProB.GetId(list[0].Brand_CategoriesID);
                    if (is0.Count > 0)
                    {
                        // The parent has its own parent, so the edited brand is third level. The
                        // grandparent is selected in the first list, the grandparent's children
                        // fill the second list and the parent's children fill the third.
                        if (is0[0].Brand_CategoriesID.ToString() != "0")
                        {
                            StairCategoriesSel(Convert.ToInt32(is0[0].Brand_CategoriesID));
                            SecondaryCategoriesList = SecondaryCategories(Convert.ToInt32(is0[0].Brand_CategoriesID));
                            ThirdClassCategoriesList = ThirdClassCategories(is0[0].Brand_ID);
                        }
                        else
                        {
                            // The parent is top level, so the edited brand is second level. The
                            // parent is selected in the first list and its children fill the
                            // second list.
                            StairCategoriesSel(Convert.ToInt32(is0[0].Brand_ID));
                            SecondaryCategoriesList = SecondaryCategories(Convert.ToInt32(is0[0].Brand_ID));
                            ThirdClassCategoriesList = ThirdClassCategories(-1);
                        }
                    }
                    // Same radio markup as above, but unchecked.
                    rpitchon = "<input id=\"rpitchon\" name=\"rpitchon\" type=\"radio\" onclick=\"javascript:document.getElementById('CategoriesValue').innerHTML='一级分类：';this.checked=true;\"/>";
                }
                // Kept so that a save without a new upload writes back the existing image path.
                ViewState["Image"] = list[0].Brand_Images;
                //根据商品品牌性质字段值显示checkbox是否为选中状态
                foreach (System.Web.UI.WebControls.ListItem li in tbBrandProperty.Items)
                {
                    // This is a substring test. A stored value of "13" selects items whose values
                    // are "1", "3" and "13", which mirrors how Button1_Click concatenates selected
                    // values.
                    li.Selected = (list[0].Brand_Attirbute ?? "").Contains(li.Value);
                }
                tbDescription.Text = list[0].Brand_Description;
                // Queries the brand a second time to build the category multi-select with its
                // stored categories preselected.
                SelectContent(id.ToString());
            }
        }
        //修改商品品牌信息
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Builds a fresh model. Fields not set below keep their defaults when passed to Amend.
            PelneLor.Model.Pro_Brand brand = new PelneLor.Model.Pro_Brand();

            // The brand ID comes from ViewState rather than the request, so it is the one loaded
            // on first GET.
            brand.Brand_ID = Convert.ToInt32(ViewState["ID"]);
            // Only a checked checkbox posts cbType. If it is posted while ClassID is empty, the
            // category fields are left unset instead of cleared.
            if (!string.IsNullOrEmpty(Request.Form["cbType"]))
            {
                if (ClassID.Value != null && ClassID.Value != string.Empty)
                {
                    brand.Brand_ProCategoriesID = ClassID.Value;
                    brand.Brand_WhetherCa = true;
                }
            }
            else
            {
                brand.Brand_ProCategoriesID = string.Empty;
                brand.Brand_WhetherCa = false;
            }
            // A checked rpitchon radio saves the brand as top level with parent 0.
            if (Request.Form["rpitchon"] == "on")
            {
                brand.Brand_CategoriesID = 0;
                brand.Brand_Name = Request.Form["StairCategories"].ToString();
            }
            else
            {
                // When both lists posted a selection, the second-level entry becomes the parent.
                // ThirdClassCategoriesSel is never read, so a parent is at most a second-level
                // brand.
                if (Request.Params["SecondaryCategoriesSel"] != null && Request.Params["StairCategoriesSel"] != null)
                {
                    brand.Brand_CategoriesID = Convert.ToInt32(Request.Form["SecondaryCategoriesSel"]);
                    // Request.Form["StairCategories"] must be posted in every branch, because
                    // calling ToString on a missing field throws.
                    brand.Brand_Name = Request.Form["StairCategories"].ToString();
                }
                else
                {
                    // Only the first-level selection is the parent here. If it was not posted
                    // either, Convert.ToInt32(null) yields 0 and the brand becomes top level.
                    brand.Brand_CategoriesID = Convert.ToInt32(Request.Params["StairCategoriesSel"]);
                    brand.Brand_Name = Request.Form["StairCategories"].ToString();
                }
            }

            // An empty FileName means no file was chosen, and the old image path is kept.
            if (!string.IsNullOrEmpty(FileUpload.FileName.ToString()))
            {
                string str_AttachmentPath = UploadCommonImage.UploadPicFile(FileUpload, "YXUploadFile/Brand", "brand", "images");
                // UploadPicFile's result counts as a failure when it contains "error"; otherwise
                // it is stored as the image path.
                if (str_AttachmentPath.IndexOf("error") == -1)
                {
                    brand.Brand_Images = str_AttachmentPath;
                }
                else
                {
                    bp.PageError("图片上传失败！", "Brand_List.aspx");
                    // Ends the response so the brand is not saved after a failed upload.
                    Response.End();
                }
            }
            else
            {
                brand.Brand_Images = ViewState["Image"].ToString();
            }
            brand.Brand_Description = tbDescription.Text.Trim();
            // Builds a digit string from the checked items. For values 1,2,3 with 1 and 3 checked:
            // "1", then unchanged, then "13". With only the first unchecked and 2 checked: "0",
            // then "2". With none checked the result is "0".
            foreach (System.Web.UI.WebControls.ListItem li in tbBrandProperty.Items)
            {
                if (li.Selected)
                {
                    // "0" is a placeholder from an earlier unchecked item and is dropped before
                    // the first real value is appended. Concatenating to null gives just the
                    // number.
                    brand.Brand_Attirbute = (brand.Brand_Attirbute == "0" ? "" : brand.Brand_Attirbute) + int.Parse(li.Value);
                    
                }
                else
                {
                    // Writes the "0" placeholder only while nothing has been collected yet.
                    if (string.IsNullOrEmpty(brand.Brand_Attirbute)) brand.Brand_Attirbute = "0";

                }
            }

            // Amend returning 0 is treated as success; any other value shows the failure message.
            if (ProB.Amend(brand) == 0)
            {
                bp.PageRight("品牌修改成功.", "Brand_List.aspx");
            }
            else
            {
                bp.PageError("品牌修改失败.", "Brand_List.aspx");
            }
        }
        /// <summary>
        /// 查询具体分类商品品牌
        /// </summary>
        /// <param name="id"></param>
        protected void SelectContent(string id)
        {
            //编辑商品品牌
            PelneLor.BLL.Pro_Brand proB = new PelneLor.BLL.Pro_Brand();
            // Reloads the brand by its ID to learn which product categories to preselect.
            List<PelneLor.Model.Pro_Brand> Problist = proB.GetListByColumn("Brand_ID", id);

            PelneLor.BLL.Pro_Categories procs = new PelneLor.BLL.Pro_Categories();
            // Lists every product category in the order GetAll returns them. Only the indent
            // suggests tree depth.
            List<PelneLor.Model.Pro_Categories> list = procs.GetAll();

            StringBuilder sb = new StringBuilder();

            sb.Append("<select id=\"ProductCategories\" name=\"ProductCategories\" size=\"8\" multiple width=\"400px\">");
            if (list.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Categories s in list)
                {
                    //获取产品类别树型结构中的深度从而生成子类的前缀，前缀有几个&nbsp;由深度的值决定
                    string[] pp = s.ProC_ParentPath.ToString().Split(',');
                    string strkong = "";
                    // Adds one "&nbsp;&nbsp;" for each parent-path segment after the first. A path
                    // "0,3,7" has three parts, so it gets two pairs.
                    for (int i = 1; i < pp.Length; i++)
                    {
                        strkong += "&nbsp;&nbsp;";
                    }
                    if (Problist.Count > 0)//对应不同的商品分类将相应的checkBox前打勾
                    {
                        if (Problist[0].Brand_ProCategoriesID != string.Empty)
                        {
                            string[] sid = Problist[0].Brand_ProCategoriesID.Split(',');
                            string Sel = "";
                            for (int ssd = 0; ssd < sid.Length; ssd++)
                            {
                                // Exact string match against each stored ID, so "3" does not
                                // select category 13.
                                if (sid[ssd] == s.ProC_ID.ToString())
                                {
                                    Sel = "selected";
                                }
                            }
                            // Marks the option selected when its ID is in the brand's list. With
                            // an empty list, or no brand found, the other branches emit unselected
                            // options.
                            sb.Append("<option value=" + s.ProC_ID + " " + Sel + ">" + strkong + "├" + s.ProC_CategroiesName + "</option>");
                        }
                        else
                        {
                            sb.Append("<option value=" + s.ProC_ID + ">" + strkong + "├" + s.ProC_CategroiesName + "</option>");
                        }

                    }
                    else
                    {
                        sb.Append("<option value=" + s.ProC_ID + ">" + strkong + "├" + s.ProC_CategroiesName + "</option>");
                    }
                }
            }
            sb.Append("</select>");
            // Stored for the page to emit. Unlike the brand lists, category names are not
            // HTML-encoded here.
            SelectList = sb.ToString();
        }

        /// <summary>
        /// 一级分类下拉框
        /// </summary>
        /// <param name="id"></param>
        protected void StairCategoriesSel(int id)
        {
            //查询品牌类别一级分类信息//
            List<PelneLor.Model.Pro_Brand> StairList = ProB.GetListByColumn("Brand_CategoriesID", 0);
            // Queries each top-level brand's children only to decide whether to show the ">>"
            // marker.
            StringBuilder sb = new StringBuilder();

            // Clicking an entry calls client StairMod with the brand ID, and the posted value
            // becomes StairCategoriesSel in Button1_Click.
            sb.Append("<select id=\"StairCategoriesSel\" name=\"StairCategoriesSel\" size=\"8\"  style=\"width:200px\" onclick=\"StairMod(this.value)\">");
            if (StairList.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Brand ProBS in StairList)
                {
                    //查询品牌类别二级分类信息//
                    List<PelneLor.Model.Pro_Brand> SecondaryList = ProB.GetListByColumn("Brand_CategoriesID", Convert.ToInt32(ProBS.Brand_ID));
                    //当前所修改的Id等于编辑的Id时输出对应的品牌名称
                    if (ProBS.Brand_ID.ToString() == id.ToString())
                    {
                        // The ">>" span marks entries that have child brands. The option's
                        // selected flag depends only on an ID match with the argument.
                        if (SecondaryList.Count > 0)
                        {
                            sb.Append("<option value=" + ProBS.Brand_ID + "  selected>" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "<span style='color:#303030'>&nbsp;&nbsp;&gt;&gt;</span></option>")
;
                        }
                        else
                        {
                            sb.Append("<option value=" + ProBS.Brand_ID + " selected>" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "</option>")
;
                        }
                    }
                    else
                    {
                        if (SecondaryList.Count > 0)
                        {
                            sb.Append("<option value=" + ProBS.Brand_ID + " >" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "<span style='color:#303030'>&nbsp;&nbsp;&gt;&gt;</span></option>")
;
                        }
                        else
                        {
                            sb.Append("<option value=" + ProBS.Brand_ID + " >" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "</option>")
;
                        }
                    }
                }
            }
            sb.Append("</select>");
            // Emitted into the page. Passing 0 from BrandContent selects nothing unless some brand
            // has ID 0.
            StairSelectList = sb.ToString();
        }
        //二级分类调用
        [AjaxMethod]
        public string SecondaryCategories(int CatagoriesID)
        {
            //查询品牌类别二级分类信息//
            List<PelneLor.Model.Pro_Brand> SecondaryList = ProB.GetListByColumn("Brand_CategoriesID", CatagoriesID);

            // Lists the direct children of the given brand ID. Called on first load and from
            // client script through AjaxPro.
            StringBuilder sb = new StringBuilder();

            // The field name matches what Button1_Click reads to choose a second-level parent.
            sb.Append("<select id=\"SecondaryCategoriesSel\" name=\"SecondaryCategoriesSel\" size=\"8\"  style=\"width:200px\" onclick=\"SecondaryMod(this.value)\">")
;
            if (SecondaryList.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Brand ProBS in SecondaryList)
                {
                    //查询品牌类别三级分类信息//
                    List<PelneLor.Model.Pro_Brand> ThirdClassList = ProB.GetListByColumn("Brand_CategoriesID", Convert.ToInt32(ProBS.Brand_ID));
                    // The selected option is chosen by the CID prefix stored in ViewState, not by
                    // the argument. Without CID, nothing is selected.
                    if (ViewState["CID"] != null)
                    {
                        if (ProBS.Brand_ID.ToString() == ViewState["CID"].ToString())
                        {
                            // ">>" marks second-level brands that have their own children.
                            if (ThirdClassList.Count > 0)
                            {
                                sb.Append("<option value=" + ProBS.Brand_ID + "  selected>" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "<span style='color:#303030'>&nbsp;&nbsp;&gt;&gt;</span></option>")
    ;
                            }
                            else
                            {
                                sb.Append("<option value=" + ProBS.Brand_ID + " selected>" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "</option>")
    ;
                            }
                        }
                        else
                        {
                            if (ThirdClassList.Count > 0)
                            {
                                sb.Append("<option value=" + ProBS.Brand_ID + " >" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "<span style='color:#303030'>&nbsp;&nbsp;&gt;&gt;</span></option>")
    ;
                            }
                            else
                            {
                                sb.Append("<option value=" + ProBS.Brand_ID + " >" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "</option>")
    ;
                            }
                        }
                    }
                    else
                    {
                        if (ThirdClassList.Count > 0)
                        {
                            sb.Append("<option value=" + ProBS.Brand_ID + " >" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "<span style='color:#303030'>&nbsp;&nbsp;&gt;&gt;</span></option>")
;
                        }
                        else
                        {
                            sb.Append("<option value=" + ProBS.Brand_ID + " >" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "</option>")
;
                        }
                    }
                }
            }
            sb.Append("</select>");
            return sb.ToString();
        }
        //三级分类调用
        [AjaxMethod]
        public string ThirdClassCategories(int CatagoriesID)
        {

            // Lists the direct children of the given ID, with no preselection and no click
            // handler.
            List<PelneLor.Model.Pro_Brand> ThirdClassList = ProB.GetListByColumn("Brand_CategoriesID", CatagoriesID);
            StringBuilder sb = new StringBuilder();

            // The save never reads this field, so choices here do not change the parent.
            sb.Append("<select id=\"ThirdClassCategoriesSel\" name=\"ThirdClassCategoriesSel\" size=\"8\"  style=\"width:200px\">")
;
            if (ThirdClassList.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Brand ProBS in ThirdClassList)
                {
                    // Queried only to decide whether to append the ">>" marker.
                    List<PelneLor.Model.Pro_Brand> FourthClassList = ProB.GetListByColumn("Brand_CategoriesID", Convert.ToInt32(ProBS.Brand_ID));
                    if (FourthClassList.Count > 0)
                    {
                        sb.Append("<option value=" + ProBS.Brand_ID + " >" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "&nbsp;&nbsp;&gt;&gt;</span></option>")
;
                    }
                    else
                    {
                        sb.Append("<option value=" + ProBS.Brand_ID + " >" + HttpUtility.HtmlEncode(ProBS.Brand_Name) + "</option>")
;
                    }
                }
            }
            sb.Append("</select>");
            return sb.ToString();
        }


    }
}
