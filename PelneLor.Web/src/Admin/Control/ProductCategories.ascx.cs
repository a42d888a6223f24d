/*
 * User control that builds the HTML for a product category drop-down as a string in SelectList on
 * every load. It lists all categories from Pro_Categories and preselects the one in strID.
 */
using System;
namespace PelneLor.Web.Admin.Control
{
    public partial class ProductCategories : System.Web.UI.UserControl
    {
        private string _id = string.Empty;
        /// <summary>
        /// A null assignment reads back as an empty string, so the checks in SelectContent never
        /// see null.
        /// </summary>
        public string strID
        {
            set
            {
                _id = value;
            }
            get
            {
                if (_id == null)
                {
                    return "";
                }
                else
                {
                    return _id;
                }
            }
         }
        protected string SelectList;
        protected string slingSelect1;
        protected string OKID;
        protected int i;
        protected void Page_Load(object sender, EventArgs e)
        {
               
            SelectContent();
          
        }
        protected void SelectContent()
        {
            PelneLor.BLL.Pro_Categories p = new PelneLor.BLL.Pro_Categories();
            System.Collections.Generic.List<PelneLor.Model.Pro_Categories> li = p.GetAll();
            slingSelect1 = "<select id=\"ProductCategories\" name=\"ProductCategories\" runat=\"server\">";
            // An empty strID adds a plain top-level option with value 0, and a strID of "0" adds
            // it preselected. Any other strID leaves the top-level option out.
            if (!strID.Equals(string.Empty) && strID != null)
            {
                //修改时
                if (strID == "0")
                {
                    slingSelect1 += "<option value=\"0\" selected>作为一级分类</option>";
                }

            }
            else
            {//新建时
                slingSelect1 += "<option value=\"0\" >作为一级分类</option>";
            }
            if (li.Count>0)
            {
                foreach (PelneLor.Model.Pro_Categories dr in li)
                {
                    // The indent is two &nbsp; per comma-separated part of ProC_ParentPath: "0,4"
                    // has two parts and gives four.
                    string[] depthNum = dr.ProC_ParentPath.Split(',');
                    string t = "";
                    for (int j = 0; j < depthNum.Length; j++)
                    {
                        t += "&nbsp;&nbsp;";
                    }
                    // The category whose ID matches strID is marked selected.
                    if (dr.ProC_ID.ToString() == strID)
                    {
                        slingSelect1 += "<option value=" + dr.ProC_ID + " selected >" + t + "├" + dr.ProC_CategroiesName + "</option>";
                    }
                    else
                    {
                        slingSelect1 += "<option value=" + dr.ProC_ID + " >" + t + "├" + dr.ProC_CategroiesName + "</option>";
                    }
                }
            }
            slingSelect1 += "</select>";
            SelectList = slingSelect1.ToString();
        }
    }
}
