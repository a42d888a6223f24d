/*
 * Drives the group-buy page, with routing based on posted form fields. Option plus OF returns a
 * paged, sorted group-buy list for a category. Option by itself returns either recommended items
 * or a category listing. A plain first request writes template (2, 2). Each fragment branch ends
 * the response, so no template markup follows it.
 */
using System;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web
{
    public partial class TeamShopping : System.Web.UI.Page
    {
        PelneLor.TemplateAction.PelneLor_Product tp = new PelneLor.TemplateAction.PelneLor_Product();
        /// <summary>
        /// Defaults to 0 and changes only when viewtype passes isNumeric. MainContent then passes
        /// it to GroupBuy as a view filter.
        /// </summary>
        public int typeid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (WebUtility.isNumeric(Request.Params["viewtype"]))
            {
                typeid = Convert.ToInt32(Request.Params["viewtype"]);
            }
            string SEOString;

            if ((Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("")) && (Request.Form["OF"] != null && !Request.Form["OF"].Trim().Equals("")))
            {
                //获取客户端脚本传入的参数值（判断网站主体页面是否是否将触发事件）
                SEOString = Request.Form["Option"].Trim();
                // CID is read before Option is checked, so a POST with Option and OF but no CID
                // fails on Trim.
                string ClassId = Request.Form["CID"].Trim();
                if (SEOString == "ConMain")
                {
                    string OrderFiled = Request.Form["OF"].Trim();
                    // PI must be present and numeric, because MainContent converts it with
                    // Convert.ToInt32.
                    string PageIndex = Request.Form["PI"].Trim();
                    MainContent(OrderFiled, PageIndex, ClassId);      //主体内容
                }
                Response.End();
            }
            else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals(""))
            {
                SEOString = Request.Form["Option"].Trim();
                if (SEOString == "Comment")
                {
                    Commend();
                }
                else if (SEOString == "ProCategories")
                {
                    // ID must be present and numeric for the ProCategories option.
                    int id = Convert.ToInt32(Request.Form["ID"].Trim());
                    Categories(id);
                }
                // Unrecognised Option values still end the response, leaving it empty.
                Response.End();
            }
            else if (!IsPostBack)
            {
                Response.Write(PelneLor.TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(2, 2 ));
            }
        }

     
        private void MainContent(string OrderFiled, string PageIndex, string ClassId)
        {
         
             // GroupBuy is called statically, unlike Commend and Categories, which use the tp
             // instance field.
             Response.Write(PelneLor.TemplateAction.PelneLor_Product.GroupBuy(OrderFiled, Convert.ToInt32(PageIndex), ClassId, typeid));
         }


        private void Commend()
        {
            Response.Write(tp.GroupBuyCommend());
        }


        private void Categories(int id)
        {
            Response.Write(tp.ProClass(id));
        }
    }
}
