/*
 * Writes a bare HTML multi-select list of articles that match the keyWord query value, for a
 * caller that inserts the returned markup into a page. Every path, including failure, ends with a
 * closed select element.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using System.Text;

namespace PelneLor.Web.Admin.Product
{
    public class CorrelationArticle : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<select name=\"selPro_RelatingArtID\" size=\"14\" multiple=\"multiple\" style=\"width: 98%\">");
            try
            {
                //查询关键字
                string searchWord = Request.QueryString["keyWord"];

                PelneLor.BLL.VelvilixArticle art = new PelneLor.BLL.VelvilixArticle();
                // Rows are read by position: column 0 becomes the option value and column 1 the
                // HTML-encoded visible text.
                System.Data.DataSet ds = art.searchArticle("", searchWord, 1);
                DataTable dt = ds.Tables[0];

                if (dt.Rows.Count > 0)
                {
                    // The leading option with value 0 is a prompt, so callers should treat 0 as no
                    // selection.
                    sb.Append("<option value=\"0\">请选择相关文章...</option>");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sb.Append("<option value=\"" + ds.Tables[0].Rows[i][0].ToString() + "\">" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i][1].ToString()) + "</option>");
                    }
                    sb.Append("</select>");
                    Response.Write(sb.ToString());
                }
                else
                {
                    sb.Append("<option value=\"0\">无相关文章</option>");
                    sb.Append("</select>");
                    Response.Write(sb.ToString());
                }
            }
            catch 
            {
                sb.Append("<option value=\"0\">无相关文章</option>");
                sb.Append("</select>");
                Response.Write(sb.ToString());


            }
        }
    }
}
