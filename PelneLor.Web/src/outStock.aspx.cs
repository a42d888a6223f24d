/*
 * Shows the out-of-stock page from a template. When the act value is add, it first records a
 * notice built from the visitor's posted contact fields. For a logged-in member, the session name
 * replaces the posted name and marks the notice as coming from a registered user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.TemplateAction;
namespace PelneLor.Web
{
    public partial class outStock : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["act"] == "add")
                {
                    addOutStock();
                }
                Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(FunctionActionXml.Goods, 7));
            }
        }
        private void addOutStock()
        {
            var prodMod = new PelneLor.BLL.PelneLor_OutOfStock();
            var model = new PelneLor.Model.PelneLor_OutOfStock();
            model.OOS_AddIP = Request.UserHostAddress;
            // The product id and name are stored together, so ID 12 and proName Tea give 12|Tea.
            model.OOS_ClassAndName = Request["ID"] + "|" + Request["proName"];
            model.OOS_Name = Request["usrName"];
            model.OOS_IsRegUser = 0;
            if (Session["MemberName"] != null)
            {
                model.OOS_Name = Convert.ToString(Session["MemberName"]);
                model.OOS_IsRegUser = 1;
            }
            model.OOS_Telephone = Request["telePhone"];
            model.OOS_Mobile = Request["Mobile"];
            model.OOS_QQ = Request["QQ"];
            model.OOS_Email = Request["Email"];
            model.OOS_MSN = Request["MSN"];
            model.OOS_Content = Request["Content"];
            // Only a Create result of exactly 1 counts as success; any other result shows no
            // message.
            if (prodMod.Create(model) == 1)
            {
                // The target ? points back at the current page with an empty query string.
                alert.showAndGo("您的登记信息提交成功！我们会即时处理并与您联系！谢谢！", "?");
            }
        }
    }
}
