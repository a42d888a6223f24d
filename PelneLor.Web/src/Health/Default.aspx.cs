/*
 * Shows one health topic chosen by the ID query value. BindData loads the matching PelneLor_Health
 * record and fills the title, the content and a question block whose Yes and No buttons call the
 * client-side Show and Next functions with that ID.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.Health
{
    public class Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblName;
        protected Literal lblContent;
        protected Literal lblQOrA;

        PelneLor.BLL.PelneLor_Health B_Health = new PelneLor.BLL.PelneLor_Health();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();             
            }
        }
        /// <summary>
        /// 向页面绑定数据
        /// </summary>
        private void BindData()
        {
            // int.Parse throws when ID is missing or not a number, so the first load needs a
            // numeric ID. When no record matches, the controls keep their markup values.
            List<PelneLor.Model.PelneLor_Health> listHealth = B_Health.GetListByColumn("hid", int.Parse(Request.QueryString["ID"]));
            if (listHealth.Count > 0)
            {
                lblName.Text = listHealth[0].hTitle;
                lblContent.Text = listHealth[0].hContent;
                string htmlQOrA = listHealth[0].hQ;
                // hQ is split on the <|> separator and only the first part is shown. The buttons
                // and a hidden hidNO field holding 0 are wrapped in the divoperation div that
                // BeginOrEnd opens with 1 and closes with 2.
                lblQOrA.Text = htmlQOrA.Split(new string[] { "<|>" }, StringSplitOptions.None)[0]+BeginOrEnd(1)+string.Format("<input id=\"btnSumbit\" type=\"button\" value=\"是\" onclick=\"Show({0})\" />", int.Parse(Request.QueryString["ID"])) + string.Format("<input id=\"btnCancel\" type=\"button\" value=\"否\" onclick=\"Next({0})\" />", int.Parse(Request.QueryString["ID"]))+"<input id=\"hidNO\" type=\"hidden\" value=\"0\" />"+BeginOrEnd(2);
                
            }
        }

        /// <summary>
        /// Keeps the first list it loads under the single cache key listHealth, and returns that
        /// cached list on every later call.
        /// </summary>
        private List<PelneLor.Model.PelneLor_Health> getList()
        {
            if (Cache["listHealth"] == null)
            {
                List<PelneLor.Model.PelneLor_Health> listHealth = B_Health.GetListByColumn("hid", int.Parse(Request.QueryString["ID"]));
                Cache["listHealth"] = listHealth;
            }
            return (List<PelneLor.Model.PelneLor_Health>)Cache["listHealth"];
        }
        /// <summary>
        /// div开始结束
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public string BeginOrEnd(int dataType)
        {
            // Any dataType other than 1 or 2 returns an empty string.
            string strHTML = "";
            switch (dataType)
	        {
                case 1:
                    strHTML = "<div class=\"divoperation\">";
                    break;
                case 2:
                    strHTML = "</div>";
                    break;
	        }
            return strHTML;
        }
    }
}
