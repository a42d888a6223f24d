/*
 * Point-card listing page that also answers client-side form posts. A post with Option and OF, the
 * order field, renders the main list for page PI and category CID, choosing between two layouts by
 * ShowMode. A post with Option alone serves either the comment block or the child categories of a
 * given ID. Each post ends the response, so only the fragment is returned. A plain first request
 * writes the full page template for arguments 3 and 9.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.DBUtility;
using System.Data.SqlClient;

namespace PelneLor.Web
{
    public partial class PointCard : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Shared instance whose GroupBuyCommend and ProClass output the comment and category
        /// fragments.
        /// </summary>
        PelneLor_Product tp = new PelneLor_Product();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["OF"] != null && !Request.Form["OF"].Trim().Equals(""))
            {
               
                string Option = Request.Form["Option"].Trim();
                // CID is read for every post that carries OF, so such a post without CID throws on
                // Trim of a null value.
                string CID = Request.Form["CID"].Trim();
                switch (Option)
                {
                    case "ConMain":
                        string OrderFiled = Request.Form["OF"].Trim();
                        string PageIndex = Request.Form["PI"].Trim();
                        string mode = Request.Form["ShowMode"].Trim();
                        // Only the exact value Gls selects PointCard. Any other ShowMode uses
                        // PointCardList with the PointCardimg template name.
                        if (mode == "Gls")
                        {
                            MainContent(OrderFiled, PageIndex, CID);
                        }
                        else
                        {
                            MainContent1(OrderFiled, PageIndex, CID);

                        }
                        break;
                   

                }
                // An unknown Option still ends the response with nothing written.
                Response.End();
            }
            else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                switch (Option)
                {
                    case "Comment":
                        Commend();
                        break;
                    case "ProCategories":
                        // ID must be numeric, or Convert.ToInt32 throws.
                        int ID = Convert.ToInt32(Request.Form["ID"].Trim());
                        Categories(ID);
                        break;

                }

                Response.End();
            }
            else if (!IsPostBack)
            {

                Response.Write(TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(3, 9));

            }
        }
        /// <summary>
        /// 主要内容
        /// </summary>
        /// <param name="OrderFiled">排序</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="ClassId">频道Id</param>
        private void MainContent(string OrderFiled, string PageIndex, string ClassId)
        {
            // Category 0 means no category filter and is passed on as an empty string. PageIndex
            // must be numeric.
            Response.Write(TemplateAction.PelneLor_Product.PointCard(OrderFiled, Convert.ToInt32(PageIndex), ClassId == "0" ? "" : ClassId));

        }
        private void MainContent1(string OrderFiled, string PageIndex, string ClassId)
        {
            
            Response.Write(TemplateAction.PelneLor_Product.PointCardList("PointCardimg", OrderFiled, Convert.ToInt32(PageIndex), ClassId == "0" ? "" : ClassId));
        }

         
        /// <summary>
        /// 商品评论
        /// </summary>
        private void Commend()
        {
          
            Response.Write(tp.GroupBuyCommend());
        }

        /// <summary>
        /// 商城商品分类
        /// </summary>
        /// <param name="id">父级Id编号</param>
        private void Categories(int id)
        {
            
            Response.Write(tp.ProClass(id));
        }
        
    }
}
