/*
 * Group-buy list page that also serves its own data. Page_Load reads a numeric viewtype into
 * typeid, then picks one branch. A post with Option and OF writes a page of group-buys when Option
 * is "ConMain". A post with only Option writes recommendations for "Comment" or a category listing
 * for "ProCategories". A first, non-post load writes the page template. Each data branch ends the
 * response, so only its fragment is sent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.TemplateAction;

namespace PelneLor.Web.GroupBuy
{
    public class groupBuylist : System.Web.UI.Page
    {
        /// <summary>
        /// Stays 0 when viewtype is missing or non-numeric, and is passed to GroupBuy with every
        /// list request.
        /// </summary>
        public int typeid = 0;
        PelneLor.TemplateAction.PelneLor_Product tp = new PelneLor.TemplateAction.PelneLor_Product();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (WebUtility.isNumeric(Request.Params["viewtype"]))
            {
                typeid = Convert.ToInt32(Request.Params["viewtype"]);
            }


            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["OF"] != null && !Request.Form["OF"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                // CID, and PI below, are read without null checks. A post that carries OF must
                // also carry them, or Trim throws.
                string ClassID = Request.Form["CID"].Trim();
                if (Option == "ConMain")
                {
                    string orderFiled = Request.Form["OF"].Trim();
                    string pageIndex = Request.Form["PI"].Trim();
                    MainContent(orderFiled, pageIndex, ClassID);
                }
                Response.End();
            }
            else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                if (Option == "Comment")
                {
                    // "Comment" is the Option value the script sends for the recommendation block.
                    Commend();
                }
                else if (Option == "ProCategories")
                {
                    // ID must be an integer string, or Convert.ToInt32 throws before anything is
                    // written.
                    int ClassID = Convert.ToInt32(Request.Form["ID"].Trim());
                    Categories(ClassID);
                }

                Response.End();
            }
            else if (!IsPostBack)
            {
                Response.Write(TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(3, 6));
            }
        }
        void MainContent(string OrderFiled, string PageIndex, string ClassId)
        {
            // PageIndex is converted here, so a non-numeric PI throws before any output.
            Response.Write(PelneLor.TemplateAction.PelneLor_Product.GroupBuy(OrderFiled, Convert.ToInt32(PageIndex), ClassId, typeid));
        }
        void Commend()
        {
            Response.Write(tp.GroupBuyCommend());
        }
        void Categories(int id)
        {
            Response.Write(tp.ProClass(id));
        }
    }
}
