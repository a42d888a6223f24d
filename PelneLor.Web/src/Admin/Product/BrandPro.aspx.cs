/*
 * Shows the products of one brand in a paged GridView and offers per-row copy, delete and recycle
 * actions plus an AjaxPro batch delete. The brand comes from the BID query value, written as two
 * underscore-separated parts with a numeric second part. The brand id is kept in ViewState so that
 * every row action can rebind the same brand. BindData loads all matching products, computes
 * paging with PageSet and lets the grid page the full list. The row buttons read the product id
 * from their CommandArgument, pass a numeric operation code to operatePro, then rebind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using AjaxPro;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Product
{
    public class BrandPro : System.Web.UI.Page
    {
        PelneLor.BLL.Product BLL = new PelneLor.BLL.Product();
        BasePage bp = null;
        /// <summary>
        /// Reads as 0 until a valid BID has been parsed and stored.
        /// </summary>
        private int bid
        {
            get { return ViewState["bid"] == null ? 0 : (int)ViewState["bid"]; }
            set { ViewState["bid"] = value; }
        }
        public PelneLor.Common.PageSet ps;
        protected GridView gvProduct;
        protected void Page_Load(object sender, EventArgs e)
        {            
            // Registration exposes the AjaxMethod members, such as BetchDel, to client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(BrandPro));
            // Binding runs on the first request and also on any request carrying a non-empty Event
            // value. BindData uses that same value to decide whether to honour pageIndex.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["BID"]))
                {
                    string vlaue = Request.QueryString["BID"];
                    // Only the form prefix_number is accepted: "x_15" binds brand 15. Other shapes
                    // bind nothing, while a missing BID redirects to the product list and ends the
                    // response.
                    string[] strBid = vlaue.Split('_');

                    if (strBid.Length == 2)
                    {
                        if (WebUtility.isNumeric(strBid[1]))
                        {
                            bid = Convert.ToInt32(strBid[1]);
                            this.BindData(bid);
                        }
                    }
                }
                else
                {
                    Response.Redirect("Product_List.aspx", true);
                }
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData(int brandID)
        {
            // pageIndex is zero-based. Negative values become 0, a non-numeric value makes
            // int.Parse throw, and without an Event value the page always resets to 0.
            int int_Page = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (int_Page < 0)
                int_Page = 0;

            if (Request["Event"] == null || Request["Event"] == "")
                int_Page = 0;

            // All products of the brand are fetched, and the grid pages the whole list itself.
            string whereSql = "  where Brand_ID=" + brandID;

            List<PelneLor.Model.Product> list = BLL.GetListSort(whereSql);
            this.gvProduct.DataSource = list;
            ps = new PageSet(list.Count, PageSet.PageSize, int_Page);
            // A requested page at or past the last page is pulled back to the last one. With 3
            // pages, a request for page 5 becomes page 2.
            if (!(ps.PageCount > int_Page + 1))
                int_Page = ps.PageCount - 1;

            gvProduct.PageSize = PageSet.PageSize;
            gvProduct.PageIndex = int_Page;

            // An empty result gets a white background; otherwise the grid is grey.
            if (list.Count < 1)
                this.gvProduct.BackColor = Color.White;
            else
                this.gvProduct.BackColor = Color.FromArgb(204, 204, 204);

            gvProduct.DataBind();
        }

        /// <summary>
        /// 绑定分类
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public string className(string classID)
        {
            // Returns the category name for classID. It returns "无" when no category matches or
            // when classID cannot be converted to an integer.
            try
            {
                int c = Convert.ToInt32(classID);
                PelneLor.BLL.Pro_Categories pcs = new PelneLor.BLL.Pro_Categories();
                List<PelneLor.Model.Pro_Categories> list = pcs.GetId(Convert.ToInt32(classID));
                if (list.Count > 0)
                {
                    return list[0].ProC_CategroiesName;
                }
                else
                {
                    return "无";
                }
            }
            catch
            {
                return "无";
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string BetchDel(string id)
        {
            // Always returns an empty string. Without the delete permission, nothing is deleted.
            if (!PowerTree.PowerPass.isPass("001008003", PowerTree.PowerPanel.PowerType.删除))
            {
                return string.Empty;
            }
            string aIDchek = "";
            // When a comma appears after the first character, the last character is cut off, which
            // removes a trailing separator as in "4,9," → "4,9".
            if (id.IndexOf(",") > 0)
            {
                aIDchek = id.Substring(0, id.Length - 1);
            }
            else
            {
                aIDchek = id;
            }
            List<string> ids = new List<string>();
            // Each part is kept only if it parses as an integer and is re-emitted from the parsed
            // value. The list passed to BatchDelect therefore holds only integers and commas. If
            // no part parses, nothing is deleted.
            foreach (string part in aIDchek.Split(','))
            {
                int n;
                if (int.TryParse(part.Trim(), out n))
                {
                    ids.Add(n.ToString());
                }
            }
            if (ids.Count == 0)
            {
                return string.Empty;
            }
            PelneLor.BLL.Communal bi = new PelneLor.BLL.Communal();
            bi.BatchDelect("PelneLor_Product", "Pro_ID", string.Join(",", ids));
            return string.Empty;
        }


        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("001008006", PowerTree.PowerPanel.PowerType.复制))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有复制商品的权限！", "../index.aspx");
            }
            // Copy action with operation code 3. Any exception from the operation or the rebind is
            // swallowed, leaving the grid as it was.
            int proID = GetProID(((ImageButton)sender));
            try
            {
                BLL.operatePro(proID.ToString(), 3);
                this.BindData(bid);
            }
            catch
            { }
        }
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("001008003", PowerTree.PowerPanel.PowerType.删除))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有删除商品的权限！", "../index.aspx");
            }
            // Delete action with operation code 2. Failures are swallowed, as in the copy handler.
            int proID = GetProID(((ImageButton)sender));
            try
            {
                BLL.operatePro(proID.ToString(), 2);
                this.BindData(bid);
            }
            catch 
            { }
        }

        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("001008007", PowerTree.PowerPanel.PowerType.复制))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没把商品删入回收站的权限！", "../index.aspx");
            }
            // Recycle action with operation code 1. Failures are swallowed, as in the copy
            // handler.
            int proID = GetProID(((ImageButton)sender));
            try
            {
                BLL.operatePro(proID.ToString(), 1);
                this.BindData(bid);
            }
            catch
            { }
        }



        private int GetProID(ImageButton sender)
        {
            // Returns 0 when CommandArgument is not numeric, and the handlers still pass that 0 to
            // operatePro.
            int int_proID = 0;
            if (PelneLor.Common.WebUtility.isNumeric(sender.CommandArgument))
            {
                int_proID = Convert.ToInt32(sender.CommandArgument);

            }
            return int_proID;

        }
    }
}
