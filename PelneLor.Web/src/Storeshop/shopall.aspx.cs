/*
 * Serves the store-shop listing page and its script requests, dispatching on the posted Option
 * field. With both Option and OF posted, "ConMain" writes one page of shops from shop.shopall for
 * the posted sort field, page number and category id. With Option alone, "ProCategories" writes
 * the category popup HTML. Otherwise a first load writes the shop template. Each script branch
 * ends the response, so only the fragment is returned.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;

using AjaxPro;

namespace PelneLor.Web.Storeshop
{
    public partial class shopall : System.Web.UI.Page
    {

        /// <summary>
        /// One shop helper per page instance; Categories uses it to build the popup HTML.
        /// </summary>
        private shop tp = new shop();
        protected void Page_Load(object sender, EventArgs e)
        {

            // Emits the AjaxPro client proxy so page script can call Categories directly.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shopall));
            string Event;
            if ((Request.Form["Option"] != null) && (!Request.Form["Option"].Trim().Equals("")) && (Request.Form["OF"] != null) && (!Request.Form["OF"].Trim().Equals("")))
            {
                Event = Request.Form["Option"].Trim();
                //点击店铺分类--
                string CID = Request.Form["CID"].Trim();

                switch (Event)
                {
                    case "ConMain":
                        {
                            string OF = Request.Form["OF"].Trim();
                            string PI = Request.Form["PI"].Trim();
                            // PI must be an integer string because MainContent converts it with
                            // Convert.ToInt32.
                            MainContent(OF, PI, CID);
                            }
                        break;
                }


                // Runs for unknown Option values too, which then return an empty response.
                Response.End();
            }

            else if ((Request.Form["Option"] != null) && (!Request.Form["Option"].Trim().Equals("")))
            {
                Event = Request.Form["Option"].Trim();
                switch (Event)
                {
                    case "ProCategories":
                        {
                            int ID = Convert.ToInt32(Request.Form["ID"].Trim());
                            Response.Write(Categories());
                        }
                        break;
                }
                Response.End();
            }

            else
            {
                // Postbacks that carry no Option write nothing.
                if (!IsPostBack)
                {
                    Response.Write(PelneLor_ShopTemplateReplace.GetAnalysisContent(1));
                }
            }
        }


        #region 主页表格面板的价格方法
        /// <summary>
        /// 主页表格面板的价格方法
        /// </summary>
        /// <param name="OrderFiled">排序的字段</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="ClassId">类型ID（默认为空）</param>
        private void MainContent(string OrderFiled, string PageIndex, string ClassId)
        {
            Response.Write(shop.shopall(OrderFiled, Convert.ToInt32(PageIndex), ClassId));
        }
        #endregion


        /// <summary>
        /// 弹出框商铺分类
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string Categories()
        {
            return tp.ProClass();
        }
    }
}
