/*
 * Lists the products of one category in gvProduct, taking the category from the CID query value
 * and the page from pageIndex. The first load, or any request carrying an Event value, rebinds the
 * grid. The copy, delete and recycle buttons call operatePro on the clicked product's id and then
 * rebind with the cid kept from Page_Load. Batch deletion comes in through the AjaxPro method
 * BetchDel.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PelneLor.Common;
using PelneLor.BLL;

using PowerTree;
namespace PelneLor.Web.Admin.Product
{
    public class CategoryPro : System.Web.UI.Page
    {
        private PelneLor.BLL.Product BLL = new PelneLor.BLL.Product();
        private global::Shop.Web.UI.BasePage bp = null;
        protected GridView gvProduct;
        private string cid="";
        public PageSet ps;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request, postbacks included, because the button handlers rebind with
            // cid after Page_Load has run.
            cid = Request.QueryString["CID"];
            AjaxPro.Utility.RegisterTypeForAjax(typeof(CategoryPro));
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["CID"]))
                {
                    cid = Request.QueryString["CID"];
                    BindData(cid);
                }
                else
                {
                    // Without a CID there is nothing to list; the user is sent to the product list
                    // and the response ends.
                    Response.Redirect("Product_List.aspx", true);
                }
            }
        }

        private void BindData(string cId)
        {
            string Pro_Cid = "";
            if (string.IsNullOrEmpty(cId))
            {
                return;
            }


            // CID is expected as two parts joined by an underscore, and only the second part is
            // the category id, so "5_12" gives Pro_CID=12. Any other shape leaves Pro_Cid empty,
            // TryParse yields 0, and the query becomes where Pro_CID=0.
            string[] arrCid = cId.Split('_');

            if (arrCid.Length == 2)
                Pro_Cid = arrCid[1];
            // int.Parse throws on a non-numeric pageIndex. A negative value is raised to 0, and
            // without an Event value the page always resets to 0.
            int pIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pIndex < 0)
            {
                pIndex = 0;
            }
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pIndex = 0;
            }
            int proCidValue;
            int.TryParse(Pro_Cid, out proCidValue);
            string strWhere = "  where Pro_CID=" + proCidValue;

            List<PelneLor.Model.Product> reader = BLL.GetListSort(strWhere);
            gvProduct.DataSource = reader;

            // PageSet sizes the paging from the full result count. If the requested index is at or
            // past the last page, it is clamped to PageCount - 1; for example, a PageCount of 3
            // with index 5 gives 2.
            ps = new PageSet(reader.Count, PageSet.PageSize, pIndex);
            if (ps.PageCount <= pIndex + 1)
            {
                pIndex = ps.PageCount - 1;
            }

            gvProduct.PageSize = PageSet.PageSize;
            gvProduct.PageIndex = pIndex;
            // An empty list gets a white background; a non-empty one gets gray (204,204,204).
            if (reader.Count < 1)
            {
                gvProduct.BackColor = System.Drawing.Color.White;
            }
            else
            {
                gvProduct.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            }
            gvProduct.DataBind();
        }

        /// <summary>
        /// Returns the category name for a numeric id, or "无" when no category matches or anything
        /// throws, such as a non-numeric classID.
        /// </summary>
        public string className(string classID)//读取类别名称
        {
            try
            {
                try
                {
                    int id = Convert.ToInt32(classID);
                    PelneLor.BLL.Pro_Categories gp = new PelneLor.BLL.Pro_Categories();
                    List<PelneLor.Model.Pro_Categories> infoList = gp.GetId(Convert.ToInt32(classID));
                    if (infoList.Count > 0)
                    {
                        return infoList[0].ProC_CategroiesName;
                    }
                    else
                    {
                        return "无";
                    }


                }
                catch (Exception)
                {
                    return "无";
                }
            }
            catch (Exception)
            {
                return "无";
            }

        }

        /// <summary>
        /// Returns an empty string in every case. When a comma appears after the first character,
        /// the last character is dropped, so the trailing-comma list "3,5," becomes "3,5"; a single
        /// id such as "7" passes as is to BatchDelect on PelneLor_Product by Pro_ID.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string BetchDel(string id)
        {
            if (!PowerPass.isPass("001008003", PowerPanel.PowerType.Delete))  //判断是否有删除权限
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有删除商品的权限！", "../index.aspx");
            }

            string strdel = "";
            if (id.IndexOf(",") > 0)
            {
                strdel = id.Substring(0, id.Length - 1);
            }
            else
            {
                strdel = id;

            }
            PelneLor.BLL.Communal communalBll = new PelneLor.BLL.Communal();
            communalBll.BatchDelect("PelneLor_Product","Pro_ID",strdel);
            return string.Empty;
        }

        /// <summary>
        /// Copy button: calls operatePro with code 3 on the clicked product, then rebinds. Any
        /// exception is swallowed, which skips the rebind and shows no message.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerPass.isPass("001008006", PowerPanel.PowerType.Recover))  //判断是否有复制权限
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有复制商品的权限！", "../index.aspx");
            }

            int id = GetProID((ImageButton)sender);
            try
            {
                BLL.operatePro(id.ToString(), 3);
                BindData(cid);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delete button: the same pattern, with operatePro code 2.
        /// </summary>
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {

            if (!PowerPass.isPass("001008003", PowerPanel.PowerType.Delete))  //判断是否有删除权限
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有删除商品的权限！", "../index.aspx");
            }

            int id = GetProID((ImageButton)sender);
            try
            {
                BLL.operatePro(id.ToString(), 2);
                BindData(cid);
            }
            catch
            {
            }

        }
        /// <summary>
        /// Recycle-bin button: the same pattern, with operatePro code 1.
        /// </summary>
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {

            if (!PowerPass.isPass("001008007", PowerPanel.PowerType.Recover))  //判断是否有回收站权限
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有把商品删入回收站的权限！", "../index.aspx");
            }

            int id = GetProID((ImageButton)sender);
            try
            {
                BLL.operatePro(id.ToString(), 1);
                BindData(cid);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the product id from the button's CommandArgument; a non-numeric argument gives 0,
        /// which is still passed on to operatePro.
        /// </summary>
        private int GetProID(ImageButton sender)
        {
            int id = 0;
            if (WebUtility.isNumeric(sender.CommandArgument))
            {
                id = Convert.ToInt32(sender.CommandArgument);
            }
            return id;
        }
    }
}
