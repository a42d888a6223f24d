/*
 * Renders the registration page for a group purchase. Page_Load takes template 8,7 from TemplateDo
 * and fills its url, date, price-ladder, explanation and count placeholders from the purchase
 * record and from the registration count. When act is addIPR, the posted form is then saved
 * through addIPReg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.TemplateAction;
using PelneLor.Model;


namespace PelneLor.Web
{
    public class IPReg : System.Web.UI.Page
    {
        PelneLor.Model.PelneLor_IPReg model = new PelneLor.Model.PelneLor_IPReg();
        PelneLor.BLL.PelneLor_IPReg BLL = new PelneLor.BLL.PelneLor_IPReg();
        /// <summary>
        /// [ThreadStatic] gives each thread its own copy of these statics. IPRInfo sets them before
        /// Page_Load reads them in the same request.
        /// </summary>
        [ThreadStatic]
        public static string startTime = "";
        [ThreadStatic]
        public static string endTime = "";
        [ThreadStatic]
        public static string discription = "";
        public string priceLadder = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a missing value into 0, but non-numeric text throws.
            int Pur_ID = Convert.ToInt32(Request["Pur_ID"]);
            int ID = Convert.ToInt32(Request["ID"]);
            string sContent = TemplateDo.GetAnalysisContent(8, 7).Replace("{$url$}", "ID=" + ID + "&Pur_ID=" + Pur_ID);
            // IPRInfo must run before the replacements below, because it sets the dates, the
            // description and priceLadder that they insert.
            IPRInfo(Pur_ID);
            sContent = sContent.Replace("{$st$}", IPReg.startTime);
            sContent = sContent.Replace("{$et$}", IPReg.endTime);
            sContent = sContent.Replace("{$priceLadder$}", priceLadder);
            sContent = sContent.Replace("{$explanation$}", IPReg.discription);
            sContent = sContent.Replace("{$rp$}", countPerson(ID));
            Response.Write(sContent);
            if (Request["act"] == "addIPR")
            {
                addIPReg();
            }
        }

        private void addIPReg()
        {
            model.IPR_Content = Request["txtIPContent"];
            model.IPR_FailProcess = 1;
            model.IPR_IsCashDeposit = 0;
            model.IPR_IsRegUser = 0;
            // Convert.ToString turns a missing session value into an empty string, so only a
            // visitor with a non-empty MemberName is marked as a registered user.
            if(Convert.ToString(Session["MemberName"]).Length>0 )
            {
                model.IPR_IsRegUser = 1;
            }
            model.IPR_Mobile = Request["Mobile"];
            model.IPR_Phone = Request["Phone"];
            model.IPR_UserName = Request["Name"];
            model.Pur_ID = Convert.ToInt32(Request["Pur_ID"]);
            model.Pro_ID = Convert.ToInt32(Request["ID"]);
            // Only a Create result of exactly 1 counts as success. In both cases the message leads
            // back to the same Pur_ID and ID.
            if (BLL.Create(model) == 1)
            {
                alert.showAndGo("恭喜，报名成功！", "?Pur_ID=" + Request["Pur_ID"] + "&ID=" + Request["ID"]);
            }
            else
            {
                alert.showAndGo("对不起，报名失败，请重试！", "?Pur_ID=" + Request["Pur_ID"] + "&ID=" + Request["ID"]);
            }

        }

        private void IPRInfo(int Pur_ID)
        {
            Pro_intePurchase model = new Pro_intePurchase();
            PelneLor.BLL.Pro_intePurchase itepurchase = new PelneLor.BLL.Pro_intePurchase();
            // GetId must return at least one record for Pur_ID, and only the first one is used.
            model = itepurchase.GetId(Pur_ID)[0];
            startTime = Convert.ToDateTime(model.Pur_ActStartTime).ToString("yyyy年MM月dd日");
            endTime = Convert.ToDateTime(model.Pur_ActEndTime).ToString("yyyy年MM月dd日");
            discription = model.Pur_ActDescription;
            string[] ladderCount = model.Pur_ladderCount.Split(',');
            string[] ladderPrice = model.Pur_ladderPrice.Split(',');
            // Counts and prices are paired by position. A Pur_ladderCount of "10,50" with a
            // Pur_ladderPrice of "9,8" yields two lines: 10 at 9元 and 50 at 8元.
            for (int i = 0; i < ladderCount.Length; i++)
            {
                priceLadder += "数量满<span class=\"IPnum\">" + ladderCount[i] + "</span>,价格为：<span class=\"IPPirce\">" + ladderPrice[i] + "元</span><br />";
            }
        }

        private string countPerson(int pro_ID)
        {
            return BLL.countPerson(pro_ID);
        }



    }
}
