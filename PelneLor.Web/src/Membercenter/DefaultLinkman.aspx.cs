/*
 * Renders a member page with cascading province, city and borough drop-downs. Page_Load sends
 * visitors without a MemberID in session to the home page, then renders template 7,7 with the
 * member ID and puts the province select in place of {$Prvoinces$}. The AjaxPro methods build
 * select elements from the Provinces table, where Fid 0 marks top-level rows and other rows point
 * to their parent's ID. The client passes each chosen ID to Provinces_City or Provinces_Borough to
 * fill the next level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using PelneLor.BLL;
using PelneLor.TemplateAction;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter {
    public partial class DefaultLinkman : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            // Registers this class with AjaxPro so the methods marked AjaxMethod can be called
            // from the page's script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Membercenter.DefaultLinkman));
            // Response.Redirect(url) ends the response, so the code below only runs with a
            // non-empty MemberID.
            if (Session["MemberID"] == null) {
                Response.Redirect("../Default.aspx");
            }
            else {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString())) {
                    Response.Redirect("../Default.aspx");
                }
            }
            Dictionary<string, string> diclist = new Dictionary<string, string>();
            diclist.Add("MemberID", Session["MemberID"].ToString());
            Response.Write(TemplateDo.GetAnalysisContent(7, 7, diclist).Replace("{$Prvoinces$}", Provinces()));
        }

        [AjaxPro.AjaxMethod]
        public string Provinces() {
            System.Text.StringBuilder ss = new System.Text.StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            // Fid 0 selects the top-level rows. An empty list returns an empty string rather than
            // an empty select.
            List<PelneLor.Model.Provinces> proinfo = pr.GetListByColumn("Fid", 0);
            if (proinfo.Count > 0) {
                ss.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                ss.Append("<option value='' selected>--请选择--</option>");
                foreach (PelneLor.Model.Provinces pro in proinfo) {
                    ss.Append("<option value=" + pro.ID + ">" + pro.Province_city + "</option> ");
                }
                ss.Append("</select>");
            }
            return ss.ToString();
        }

        [AjaxPro.AjaxMethod]
        public string Provinces(string str) {
            System.Text.StringBuilder ss = new System.Text.StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> proinfo = pr.GetListByColumn("Fid", 0);
            if (proinfo.Count > 0) {
                ss.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                int cun = 0;
                if (WebUtility.isNumeric(str)) {
                    cun = Convert.ToInt32(str.Trim());
                    ss.Append("<option value=''>--请选择--</option>");
                }
                else {
                    ss.Append("<option value='' checked>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces ModelItem in proinfo) {
                    if (cun == ModelItem.ID) {
                        ss.Append("<option value=" + ModelItem.ID + " selected>" + ModelItem.Province_city + "</option> ");
                    }
                    else {
                        ss.Append("<option value=" + ModelItem.ID + ">" + ModelItem.Province_city + "</option> ");
                    }
                }
                ss.Append("</select>");
            }
            return ss.ToString();
        }

        [AjaxPro.AjaxMethod]
        public string Provinces_City(string idstr) {

            System.Text.StringBuilder ss = new System.Text.StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            // idstr is used as the parent ID, so the options are the children of the chosen
            // province, led by an empty placeholder.
            List<PelneLor.Model.Provinces> proinfo = pr.GetListByColumn("Fid", idstr);
            if (proinfo.Count > 0) {
                ss.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                ss.Append("<option value='' selected>--请选择--</option> ");
                foreach (PelneLor.Model.Provinces ModelItem in proinfo) {
                    ss.Append("<option value=" + ModelItem.ID + ">");
                    ss.Append(ModelItem.Province_city + "</option> ");
                }
                ss.Append("</select>");
            }

            return ss.ToString();
        }

        [AjaxPro.AjaxMethod]
        public string Provinces_Borough(string idstr) {
            System.Text.StringBuilder ss = new System.Text.StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> proinfo = pr.GetListByColumn("Fid", idstr);
            if (proinfo.Count > 0) {
                ss.Append("<select id=\"borough\" name=\"borough\" onchange=\"Borough(this)\">");
                // Every option carries selected, so in this single select the browser shows the
                // last one. No placeholder option is added here.
                foreach (PelneLor.Model.Provinces ModelItem in proinfo) {
                    ss.Append("<option value=" + ModelItem.ID + " selected>");
                    ss.Append(ModelItem.Province_city + "</option> ");
                }
                ss.Append("</select>");
            }

            return ss.ToString();
        }

    }
}
