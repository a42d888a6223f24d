/*
 * Serves an auction product page and an Ajax action that adds a product to favourites. On first
 * load it cleans the ID query value with WebPublic.InputText; if the value is not empty, it writes
 * the HTML built by filling a stored template with that product. Collection is exposed through
 * AjaxPro for client script.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.TemplateAction;
using AjaxPro;

namespace PelneLor.Web
{
    public partial class AuctionContent : System.Web.UI.Page
    {
        WebPublic str = new WebPublic();
        protected void Page_Load(object sender, EventArgs e)
        {
            // This call runs on every load, postbacks included, so the client proxy for Collection
            // is always available to the page.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(AuctionContent));
            if (!(IsPostBack))
            {
                string ProId = str.InputText(Request.QueryString["ID"].Trim());
                if (ProId != string.Empty)
                {
                    System.Text.StringBuilder STitle = new System.Text.StringBuilder();
                    STitle.Append(AuctionContents(PelneLor_TemplateReplace.GetAnalysisContent(3, 7), ProId));
                    Response.Write(STitle);
                }
            }
        }
        protected string AuctionContents(string Shtml, string ProId)
        {
            return PelneLor.TemplateAction.PelneLor_Product.AuctionContent(Shtml, ProId, 1);
        }

        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string Collection(string strId)
        {
            string reuslt = "";
            if (Session["MemberID"] != null)
            {
                PelneLor.BLL.Favorite Favorite = new PelneLor.BLL.Favorite();
                // The lookup matches type 2, this product ID and the session member, and any match
                // counts as already collected, so no duplicate favourite is created.
                System.Collections.Generic.List<PelneLor.Model.Favorite> modelList = Favorite.GetListByColumn("CollectionType", 2, "CollectionID", strId, "CollectionUserID", Session["MemberID"].ToString());
                if (modelList.Count > 0)
                {
                    reuslt = "您以收藏此商品。";
                }
                else
                {
                    PelneLor.Model.Favorite model = new PelneLor.Model.Favorite();
                    // Convert.ToInt32 on strId throws FormatException for non-numeric input, and
                    // that exception reaches the Ajax caller.
                    model.CollectionUserID = Convert.ToInt32(Session["MemberID"]);
                    model.CollectionID = Convert.ToInt32(strId);
                    model.CollectionType = 2; //商品
                    // ToString here requires MemberName to be in session whenever MemberID is; if
                    // it is missing, a NullReferenceException is thrown.
                    model.CollectionName = Session["MemberName"].ToString();
                    Favorite.Create(model);
                    reuslt = "恭喜您，收藏成功。";
                }
            }
            else
            {
                reuslt = "您还没登陆，不能收藏此商品。";
            }
            return reuslt;
        }
    }
}
