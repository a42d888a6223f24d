/*
 * Serves an HTML select fragment listing the child regions of a given parent, for a page that
 * builds cascading region dropdowns. The request's parentid is matched against the FID column of
 * the Provinces data, and only datatype 1 produces output. Any other datatype, an empty result or
 * a failed parse gives an empty body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using PelneLor.BLL;
using PelneLor.Model;
using System.Text;

namespace PelneLor.Web.Controls
{
    /// <summary>
    /// AjaxArea 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AjaxArea : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            StringBuilder sb = new StringBuilder();

            try
            {
                // Convert.ToInt32 turns a missing parameter (null) into 0. A non-numeric value
                // throws and falls through to the catch below.
                int datatype = Convert.ToInt32(context.Request["datatype"]);
                int parentid = Convert.ToInt32(context.Request["parentid"]);
                string showBox = context.Request["showbox"];
                PelneLor.BLL.Provinces pb = new PelneLor.BLL.Provinces();
                List<PelneLor.Model.Provinces> models = pb.GetListByColumn("FID", parentid);
                switch (datatype)
                {
                    case 1:

                        if (models.Count > 0)
                        {
                            // The select id takes the Depth of the first child, so depth 2 gives
                            // sltArea_2 and each level gets its own id. showbox is
                            // JavaScript-encoded and then attribute-encoded before it goes into
                            // the onchange call.
                            sb.Append(string.Format("<select id=\"{0}\" onchange=\"{1}\">", "sltArea_" + models[0].Depth, string.Format("CreateFunction(this,1,'{0}')", HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(showBox)))));
                            sb.Append("<option>");
                            sb.Append("--请选择--");
                            sb.Append("</option>");
                            foreach (PelneLor.Model.Provinces model in models)
                            {
                                sb.Append(string.Format("<option value=\"{0}\">", model.ID));
                                sb.Append(model.Province_city);
                                sb.Append("</option>");
                            }
                            sb.Append("</select>");
                        }
                        break;

                }
                context.Response.Write(sb.ToString());
            }
            catch
            {
                // A failure writes an empty body, the same as no children, so the caller cannot
                // tell the two apart.
                context.Response.Write("");
            }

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
