/*
 * Page whose only output is shop template content that OnInit writes straight to the response
 * after InitializeComponent and the base initialization; Page_Load adds nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.TemplateAction;

namespace PelneLor
{
    /// <summary>
    /// Shop 的摘要说明。
    /// </summary>
    public class Shop : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        #region Web 窗体设计器生成的代码

        override protected void OnInit(EventArgs e)
        {
            //
            // 不要使用代码编辑器修改这一代码编辑器调用。
            //
            InitializeComponent();
            base.OnInit(e);
            // The fixed arguments go unchanged to TemplateDo.GetShopContent, and its result is
            // written before any page markup.
            Response.Write(TemplateDo.GetShopContent("oujkyj", 1));
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
