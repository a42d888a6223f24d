/*
 * Returns an HTML select of child areas to an AJAX caller. It reads parentid, datatype and showbox
 * from the request and loads the Provinces rows whose FID equals parentid. For datatype 1 it
 * writes a select with one option per row. Any other datatype, a parent with no children, or any
 * error gives an empty plain-text body.
 */
using System;
using System.Collections.Generic;
using System.Web;
using PelneLor.BLL;
using PelneLor.Model;
using System.Xml.Serialization;
using System.Web.Services;
using System.Text;

namespace PelneLor.Web.Controls
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AreaAJAX : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            StringBuilder strCreate = new StringBuilder();
            try
            {
                // A missing parentid converts to 0; a non-numeric one throws and ends in the
                // catch.
                int fid = Convert.ToInt32(context.Request["parentid"]);
                int dataType = Convert.ToInt32(context.Request["datatype"]);
                string show_box = context.Request["showbox"];
                PelneLor.BLL.Provinces ProvincesManage = new PelneLor.BLL.Provinces();
                List<PelneLor.Model.Provinces> ProvincesList = ProvincesManage.GetListByColumn("FID", fid);
                switch (dataType)
                {
                    case 1:
                        if (ProvincesList.Count > 0)
                        {
                            // The select id takes the Depth of the first child. showbox is
                            // JavaScript-string encoded and then attribute encoded before it goes
                            // into the onchange call.
                            strCreate.Append(string.Format("<select id=\"{0}\" onchange=\"{1}\">", "sltArea_" + ProvincesList[0].Depth, "CreateFunction(this,1,'" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(show_box)) + "')"));
                            // Placeholder option with no value, so picking it posts no area id.
                            strCreate.Append("<option>");
                            strCreate.Append("--请选择--");
                            strCreate.Append("</option>");
                            foreach (PelneLor.Model.Provinces Province in ProvincesList)
                            {
                                strCreate.Append(string.Format("<option value=\"{0}\">", Province.ID));
                                strCreate.Append(Province.Province_city);
                                strCreate.Append("</option>");
                            }
                            strCreate.Append("</select>");
                        }
                        break;
                }
                context.Response.Write(strCreate.ToString());
            }
            catch
            {
                context.Response.Write("");
            }

        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler for each request.
                return false;
            }
        }
    }
}
