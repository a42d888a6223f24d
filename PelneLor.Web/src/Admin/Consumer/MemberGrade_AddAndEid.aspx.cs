/*
 * Adds a new member rank or edits an existing one, and the id query parameter chooses the mode.
 * Page_Load checks the matching permission; in edit mode, FillContent copies the stored rank into
 * the form and keeps the id, referrer and logo path in ViewState. Button1_Click reads the form
 * back into the shared dataM model, uploads a new logo or keeps the stored one, and then creates
 * or amends the rank depending on whether ViewState["ID"] is set. FillContent and Button1_Click
 * mirror each other: zero numbers become empty boxes and empty boxes become zero, and flags map
 * between 1 and 0 and the checkbox states.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PowerTree;
using Shop.Web.UI;
using PelneLor.Common;
namespace PelneLor.Web.Admin.Consumer
{
    public partial class MemberGrade_AddAndEid : System.Web.UI.Page
    {
        /// <summary>
        /// Model filled by Button1_Click. A fresh instance exists on each request because ASP.NET
        /// builds a new page object every time.
        /// </summary>
        PelneLor.Model.MemberRand dataM = new PelneLor.Model.MemberRand();
        PelneLor.BLL.MemberRand data = new PelneLor.BLL.MemberRand();
        BasePage bp = new BasePage();

        protected void Page_Load(object sender, EventArgs e)
        {
            //“正常的数据”进来的时候 
            if (!IsPostBack && Request["id"] != null)
            {
                //数据对应的权限进来
                if (!PowerPass.isPass("008004004", PowerTree.PowerPanel.PowerType.对内权限))
                {
                    bp.PageError("对不起，你没有修改会员级别的权限！", "../index.aspx");
                }
                FillContent(Convert.ToInt32(Request["id"]));
                ViewState["ID"] = Request["id"];
                ViewState["URL"] = Request.UrlReferrer;
            }
            //空白模式进来的时候
            else
            {
                //空白模式的权限进来
                if (!PowerPass.isPass("008004002", PowerTree.PowerPanel.PowerType.对外权限))
                {
                    bp.PageError("对不起，你没有添加会员级别的权限！", "../index.aspx");
                }
            }
        }
        /// <summary>
        /// Assumes GetId returns at least one rank for the id, since model[0] is read without a
        /// count check.
        /// </summary>
        protected void FillContent(int id)
        {
            System.Collections.Generic.List<PelneLor.Model.MemberRand> model = data.GetId(id);

            tbGradeName.Text = model[0].Rank_name;
            tbSale.Text = model[0].Rank_Discount.ToString();
            // A stored zero becomes an empty box, and Button1_Click turns an empty box back into
            // 0, so zeros round-trip. A Rank_MinScore of 0 shows blank, and 50 shows "50".
            tbIntegrallowerLimit.Text = model[0].Rank_MinScore.ToString() != "0" ? model[0].Rank_MinScore.ToString() : string.Empty;
            tbIntegralUpperLimit.Text = model[0].Rank_MaxScore.ToString() != "0" ? model[0].Rank_MaxScore.ToString() : string.Empty;
            tbPriority.Text = model[0].Rank_Priority.ToString() != "0" ? model[0].Rank_Priority.ToString() : string.Empty;
            // A flag stored as 1 checks the box; any other value leaves it clear.
            cbMemberGroup.Checked = model[0].Rank_IsSpecial.ToString() == "1" ? true : false;
            cbProContPrice.Checked = model[0].Rank_IsShowPrice.ToString() == "1" ? true : false;
            cbArticle.Checked = model[0].Rank_Article.ToString() == "1" ? true : false;
            cbProduct.Checked = model[0].Rank_Product.ToString() == "1" ? true : false;
            cbArticleAuditing.Checked = model[0].Rank_ArticleAuditing.ToString() == "1" ? true : false;
            cbProductAuditing.Checked = model[0].Rank_ProductAuditing.ToString() == "1" ? true : false;
            tbMaxMoney.Text = model[0].Rank_MaxMoney.ToString() != "0" ? model[0].Rank_MaxMoney.ToString() : string.Empty;
            string myRemoveMoney = tbRemoveMoney.Text = model[0].Rank_UpgradeMoney.ToString() != "0" ? model[0].Rank_UpgradeMoney.ToString() : string.Empty;
            string myWhetherUpgrade = rbTheWther.SelectedValue = model[0].Rank_WhetherUpgrade.ToString() != "0" ? model[0].Rank_WhetherUpgrade.ToString() : string.Empty;
            // Kept so that a save without a new upload reuses the current logo path.
            ViewState["Image"] = model[0].Rank_LogoPic;
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string myImageUrl = "";//图片
            string mySale = tbSale.Text;//折扣
            string myIntegrallowerLimit = tbIntegrallowerLimit.Text;//积分下线
            string myIntegralUpperLimit = tbIntegralUpperLimit.Text;//积分上限
            string myPriority = tbPriority.Text.Trim();//优先级
            string myMemberGroup = cbMemberGroup.Checked.ToString();//开启会员组
            string myProContPrice = cbProContPrice.Checked.ToString();//查看商品与文章内容价格
            string myArticle = cbArticle.Checked.ToString();//发布文章内容
            string myProduct = cbProduct.Checked.ToString();//发布商品
            string myArticleAuditing = cbArticleAuditing.Checked.ToString();//文章库审核
            string myProductAuditing = cbProductAuditing.Checked.ToString();//商品库审核
            string myMaxMoney = tbMaxMoney.Text;//累计充值金额
            string myRemoveMoney = tbRemoveMoney.Text;//充值脱离金额
            string myWhetherUpgrade = rbTheWther.SelectedValue.ToString();//是否自动升级
            string path;
            // A file longer than 2 bytes counts as an upload. With no file chosen the stream is
            // empty, and the logo path stored in view state is reused.
            if (FileUpload1.FileContent.Length > 2)
            {
                path = PelneLor.DBUtility.UploadFile.UploadPicFile(FileUpload1, "YXUploadFile/YXMemberManage", "MemberRand");
                // The upload helper signals failure with the text "error" in its returned string.
                // In that case the alert is shown, myImageUrl stays empty, and the rank is still
                // saved with an empty logo path.
                if (path.IndexOf("error") == -1)
                {
                    myImageUrl = path;
                }
                else
                {
                    PelneLor.Common.alert.show("上传失败！" + path);
                }
            }
            else
            {
                if (ViewState["Image"] != null)
                {
                    myImageUrl = ViewState["Image"].ToString();
                }
            }
            dataM.Rank_name = tbGradeName.Text;
            dataM.Rank_LogoPic = myImageUrl;
            // Empty text becomes 0, and non-numeric text makes Convert throw.
            dataM.Rank_Discount = mySale != string.Empty ? Convert.ToDecimal(mySale) : 0;
            dataM.Rank_MinScore = myIntegrallowerLimit != string.Empty ? Convert.ToDecimal(myIntegrallowerLimit) : 0;
            dataM.Rank_MaxScore = myIntegralUpperLimit != string.Empty ? Convert.ToDecimal(myIntegralUpperLimit) : 0;
            dataM.Rank_Priority = myPriority != string.Empty ? Convert.ToInt32(myPriority) : 0;
            // Checked.ToString() yields "True" or "False", so comparing with "True" turns each
            // checkbox into 1 or 0.
            dataM.Rank_IsSpecial = myMemberGroup == "True" ? 1 : 0;
            dataM.Rank_IsShowPrice = myProContPrice == "True" ? 1 : 0;
            dataM.Rank_Article = myArticle == "True" ? 1 : 0;
            dataM.Rank_Product = myProduct == "True" ? 1 : 0;
            dataM.Rank_ArticleAuditing = myArticleAuditing == "True" ? 1 : 0;
            dataM.Rank_ProductAuditing = myProductAuditing == "True" ? 1 : 0;
            dataM.Rank_MaxMoney = myMaxMoney != string.Empty ? Convert.ToDecimal(myMaxMoney) : 0;
            dataM.Rank_UpgradeMoney = myRemoveMoney != string.Empty ? Convert.ToDecimal(myRemoveMoney) : 0;
            dataM.Rank_WhetherUpgrade = Convert.ToInt32(myWhetherUpgrade);

            // No id in view state means add mode.
            if (ViewState["ID"] == null)
            {
                data.Create(dataM);

            }
            else
            {
                dataM.Rank_ID = Convert.ToInt32(Request["id"].ToString());
                data.Amend(dataM);
                // View state is cleared before the redirect. Response.Redirect ends the response,
                // so the lines after this branch run only after a create.
                ViewState["ID"] = null;
                ViewState["URL"] = null;
                ViewState["Image"] = null;
                HttpContext.Current.Response.Redirect("MemberRank_List.aspx");

            }

            // After a create, only the name and discount boxes are cleared, and the other fields
            // keep their values for the next rank.
            tbGradeName.Text = string.Empty;
            tbSale.Text = string.Empty;
            Label1.Text = "添加成功，您可以继续添加。";
        }
    }
}
