/*
 * Writes, as raw HTML straight to the response, a multi-select of products whose name contains the
 * searchWord query value, with the highest Pro_ID first. The select is closed on the match,
 * no-match and error paths alike. Errors are traced and shown as an error option rather than
 * passed on.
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
    public class CorrelationPro : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<select name=\"selPro_RelatingProID\" size=\"14\" multiple=\"multiple\" style=\"width: 98%\">");
            try
            {
                //查询关键字
                string searchWord = Request.QueryString["searchWord"];
                PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
                // Single quotes in the search term are doubled before it is wrapped in the LIKE
                // pattern, so a quote does not end the literal. A missing searchWord makes Trim
                // throw, and control lands in the catch block.
                System.Data.DataSet ds = bll.GetSearchKey(0, "Pro_ID,Pro_Name", "PelneLor_Product", "Pro_Name like '%" + searchWord.Trim().Replace("'", "''") + "%'", "Pro_ID desc");
                DataTable dt = ds.Tables[0];

                if (dt.Rows.Count > 0)
                {
                    sb.Append("<option value=\"0\">请选择相关商品...</option>");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Both parts are encoded: the ID for an attribute and the name for element
                        // text.
                        sb.Append("<option value=\"" + HttpUtility.HtmlAttributeEncode(dt.Rows[i]["Pro_ID"].ToString()) + "\">" + HttpUtility.HtmlEncode(dt.Rows[i]["Pro_Name"].ToString()) + "</option>");
                    }
                    sb.Append("</select>");
                    Response.Write(sb.ToString());
                }
                else
                {
                    sb.Append("<option value=\"0\">无相关商品</option>");
                    sb.Append("</select>");
                    Response.Write(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                sb.Append("<option value=\"0\">程序出错</option>");
                sb.Append("</select>");
                Response.Write(sb.ToString());


            }

        }
    }
}
