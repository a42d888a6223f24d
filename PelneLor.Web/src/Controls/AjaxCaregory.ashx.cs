/*
 * Builds an HTML table of shop style choices. It has one row per theme whose TState is 1, and each
 * row holds a clickable preview card for every stylesheet entry whose TID matches that theme.
 * SystemicParameter.SystemicParameters() is called before the loop, which reads WebUrl and
 * DummyList from SystemicParameter to form the image addresses. Clicking a preview or its link
 * calls the page's onclickvalue with an id of the form ShopCaregory_{SCID}. When there are no
 * matching themes, a single message row is returned instead.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using System.Text;

namespace PelneLor.Web.Controls
{
    /// <summary>
    /// AjaxCaregory 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AjaxCaregory : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            StringBuilder sb = new StringBuilder();
            //取标准样式信息
            PelneLor.BLL.PelneLor_ShopThemes Bll = new PelneLor.BLL.PelneLor_ShopThemes();
            // Only themes with TState equal to 1 are listed; all others are left out of the table.
            List<PelneLor.Model.PelneLor_ShopThemes> models = Bll.GetListByColumn("TState", 1);
            SystemicParameter.SystemicParameters();
            sb.Append("<table class=themestable>");
            if (models.Count > 0)
            {
                foreach (PelneLor.Model.PelneLor_ShopThemes model in models)
                {
                    sb.Append("<tr><td id=themesTitle>" + model.TName + "</td>");//显示风格大类
                    sb.Append("<td >");
                    // Runs one query per theme. A theme with no stylesheets still gets its title
                    // cell, followed by an empty second cell.
                    List<PelneLor.Model.PelneLor_ShopCss> caregorymodels = new PelneLor.BLL.PelneLor_ShopCss().GetListByColumn("TID", model.TID);                    
                    if (caregorymodels.Count > 0)
                    {
                        foreach (PelneLor.Model.PelneLor_ShopCss caregorymodel in caregorymodels)
                        {
                            // show(this,1) and show(this,2) are the page's hover handlers. The
                            // attribute values here are unquoted, so they must contain no spaces.
                            sb.Append(string.Format("<div class={0} onmouseover={1} onmouseout={2}>", "bigDivOut", "show(this,1)", "show(this,2)"));
                            sb.Append(string.Format("<ul class={0}>", "bigUl"));
                            sb.Append(string.Format("<li class={0}>", 0));
                            // WebUrl, DummyList and SCPic are joined as they are into the src.
                            // With SCID 7, a click passes ShopCaregory_7.
                            sb.Append(@"<img border='0'  style=""cursor:hand""  src=" + SystemicParameter.WebUrl + SystemicParameter.DummyList + caregorymodel.SCPic + " onclick=\"onclickvalue('ShopCaregory_"+caregorymodel.SCID+"')\" alt='请点击' />");
                            
                            sb.Append("</li>");
                            sb.Append(string.Format("<li class={0}>", 0));
                            sb.Append(caregorymodel.SCName);
                            sb.Append("</li>");
                            sb.Append(string.Format("<li class={0}>", 0));
                            // The link calls the same onclickvalue as the image, so either one
                            // picks the style.
                            sb.Append(string.Format(@"<a href=""#"" onclick={0}>使用</a>", "onclickvalue('ShopCaregory_" + caregorymodel.SCID + "')"));
                            sb.Append("</li>");
                            sb.Append("</ul>");                           
                            sb.Append("</div>");
                        }
                    }
                    sb.Append("</td>");
                    sb.Append("</tr>");
                }
            }
            else
            {
                // This message row appears only when no theme has TState 1.
                sb.Append("<tr><td>不存在模板！</td></tr>");
            }
            sb.Append("</table>");
            context.Response.Write(sb.ToString());
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
