/*
 * Renders shop template 7 and exposes two AjaxPro methods to client script. MainContently returns
 * markup from the shop helper. httj stores a visitor's message as a PelneLor_LeaveWord record
 * attached to a store.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxPro;


     namespace PelneLor.Web.Storeshop
    {
         public partial class shoply : System.Web.UI.Page
    {
        PelneLor.TemplateAction.shop tp = new PelneLor.TemplateAction.shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shoply));
            
            if (!IsPostBack)
            {
                Response.Write(PelneLor.TemplateAction.PelneLor_ShopTemplateReplace.GetAnalysisContent(7));
            }
            

        }
        [AjaxMethod]
        public string MainContently()
        {
            return tp.shoply(); 
        }

        [AjaxMethod]
         public string httj(string nameh, string emailh, string lxdhh, string lzdzh, string qqh, string zth, string lrh, string didh)
         {

             PelneLor.BLL.PelneLor_LeaveWord bllLeave = new PelneLor.BLL.PelneLor_LeaveWord();
             PelneLor.Model.PelneLor_LeaveWord ylw = new PelneLor.Model.PelneLor_LeaveWord();
             ylw.LW_Email = emailh;
             ylw.LW_Content = lrh;
             ylw.LW_ID = 0;
             // The new message starts unaudited, unread, unanswered and marked as coming from a
             // non-registered user, with type 1.
             ylw.LW_IsAuditing = 0;
             ylw.LW_IsRead = 0;
             ylw.LW_IsRegUser = 0;
             ylw.LW_IsRevert = 0;
             ylw.LW_MSN = "";
             ylw.LW_QQ = qqh;
             ylw.LW_RevertContent = "";
             // didh must parse as an integer, or Convert.ToInt32 throws before anything is saved.
             ylw.LW_StoreID = Convert.ToInt32(didh);
             ylw.LW_Telephone = lxdhh;
             // Turning the short time string back into a DateTime gives today's date at that hour
             // and minute, so seconds are dropped.
             ylw.LW_Time = Convert.ToDateTime(DateTime.Now.ToShortTimeString());
             ylw.LW_Title = zth;
             ylw.LW_Type = 1;
             ylw.LW_UserName = nameh;
             bllLeave.Add(ylw);
             // The fixed reply "good" is returned only after Add returns without throwing.
             return "good";
         }
}
    }
