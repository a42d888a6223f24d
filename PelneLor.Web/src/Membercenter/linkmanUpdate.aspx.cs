/*
 * Serves a member's contact edit page and the region dropdowns it uses. Page_Load applies the same
 * session check as MessageList. Then, for a numeric LinkmanID, it passes MemberID and LinkmanID to
 * the template and replaces [$lkAddr$] with the province and city rows from InitAddr. Region rows
 * form a tree in Provinces: Fid 0 marks top-level provinces, and a child's Fid is its parent's ID.
 * The public AjaxPro methods return unselected dropdowns for cascading refills, while the private
 * overloads take an extra argument and mark a stored value as selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Web.UI;
using AjaxPro;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.TemplateAction;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter
{
    public class linkmanUpdate : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        #region Load
        protected void Page_Load(object sender, EventArgs e)
        {

            // A missing or empty MemberID redirects to ../Default.aspx, which ends the response
            // before the template is written.
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../Default.aspx");
            }
            else
            {
                // An empty-string ID is also cleared from the session before the redirect.
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx");
                }
            }

            // Registers this page type with AjaxPro so that client script can call the AjaxMethod
            // members below.
            Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Membercenter.linkmanUpdate));
            if (!this.Page.IsPostBack)
            {
                string linkmanID = Request.QueryString["LinkmanID"];
                // A missing or non-numeric LinkmanID writes nothing on first load.
                if (PelneLor.Common.WebUtility.isNumeric(linkmanID))
                {
                    var dic = new Dictionary<string, string>();
                    dic.Add("MemberID", Session["MemberID"].ToString());
                    dic.Add("LinkmanID", linkmanID);

                    // The dictionary carries the member ID and the contact ID into the template.
                    // The address rows are substituted afterwards.
                    Response.Write(TemplateDo.GetAnalysisContent(7,8, dic).Replace("[$lkAddr$]", InitAddr(linkmanID)));
                }
            }
        }
        #endregion

        [AjaxPro.AjaxMethod]
        public string Provinces()
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces Provinces = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> dc = Provinces.GetListByColumn("Fid", 0);
            if (dc.Count > 0)
            {
                str.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                str.Append("<option value='' selected>--请选择--</option>");
                foreach (PelneLor.Model.Provinces i in dc)
                {
                    // Option values are the row IDs, written without quotes, and the labels come
                    // from Province_city.
                    str.Append("<option value=" + i.ID + ">" + i.Province_city + "</option> ");
                }
                str.Append("</select>");

            }

            return str.ToString();
        }

        //初始化地区
        private string InitAddr(string linkmanID)
        {
            // A non-numeric ID falls back to 0 before the lookup. When a contact is found, the
            // hidden state and cit inputs keep its stored province and city IDs next to
            // preselected dropdowns. Otherwise both rows are empty shells for client script to
            // fill.
            PelneLor.BLL.PelneLor_Linkman ylink = new PelneLor.BLL.PelneLor_Linkman();
            int id = 0;
            if (PelneLor.Common.WebUtility.isNumeric(linkmanID))
            {
                id = Convert.ToInt32(linkmanID);
            }

            PelneLor.Model.PelneLor_Linkman mlink = ylink.GetModel(id);
            StringBuilder str = new StringBuilder();
            if (mlink != null)
            {
                // The city list is built from the stored province, so its options are that
                // province's children, with the stored city selected.
                str.Append("<tr><td> <div align='right'>省份：</div></td><td><input type=\"hidden\" id=\"state\" name=\"state\" value=\"" + mlink.state + "\"><div id=\"prov\">" + Provinces(mlink.state) + "</div></td></tr>");
                str.Append("<tr><td> <div align='right'>城市：</div></td><td><input type=\"hidden\" id=\"cit\" name=\"cit\" value=\"" + mlink.city + "\"><div id=\"prov_city\">" + Provinces_City(mlink.state, mlink.city) + "</div></td></tr>");
            }
            else
            {
                //默认
                str.Append("<tr><td> <div align='right'>省份：</div></td><td><input type=\"hidden\" id=\"state\" name=\"state\" value=\"\"><div id=\"prov\"></div></td></tr>");
                str.Append("<tr><td> <div align='right'>城市：</div></td><td><input type=\"hidden\" id=\"cit\" name=\"cit\" value=\"\"><div id=\"prov_city\"></div></td></tr>");
            }
            return str.ToString();
        }

        /// <summary>
        /// When proStr is numeric, the option with that ID is selected and the placeholder is not;
        /// for example, "12" selects option 12. Otherwise the placeholder is selected and proid
        /// stays 0.
        /// </summary>
        private string Provinces(string proStr)
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces Provinces = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> dc = Provinces.GetListByColumn("Fid", 0);
            if (dc.Count > 0)
            {
                str.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                int proid = 0;
                // A numeric proStr that matches no top-level ID, such as "0", leaves no option
                // marked. The browser then shows the first option, which is the placeholder.
                if (PelneLor.Common.WebUtility.isNumeric(proStr))
                {
                    proid = Convert.ToInt32(proStr);
                    str.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    str.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces i in dc)
                {
                    if (proid == i.ID)
                    {
                        str.Append("<option value=" + i.ID + " selected='selected'>" + i.Province_city + "</option> ");
                    }
                    else
                    {
                        str.Append("<option value=" + i.ID + ">" + i.Province_city + "</option> ");
                    }
                }
                str.Append("</select>");
            }
            return str.ToString();
        }

        /// <summary>
        /// Returns a city select that lists the children of the given province ID, with the
        /// placeholder selected. A non-numeric ID, or a province with no children, yields an empty
        /// string, so no select is written at all.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string Provinces_City(string cityStr)
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces Provinces = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> dc = new List<PelneLor.Model.Provinces>();
            if (PelneLor.Common.WebUtility.isNumeric(cityStr))
            {
                dc = Provinces.GetListByColumn("Fid", cityStr);
            }
            if (dc.Count > 0)
            {
                str.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                str.Append("<option value='' selected='selected'>--请选择--</option> ");
                foreach (PelneLor.Model.Provinces i in dc)
                {
                    str.Append("<option value=" + i.ID + ">" + i.Province_city + "</option> ");
                }
                str.Append("</select>");
            }
            return str.ToString();
        }

        /// <summary>
        /// Works like the public overload, and also marks the option for cityStr as selected. A
        /// non-numeric cityStr keeps the placeholder selected instead.
        /// </summary>
        private string Provinces_City(string proStr, string cityStr)
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces Provinces = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> dc = new List<PelneLor.Model.Provinces>();
            if (PelneLor.Common.WebUtility.isNumeric(proStr))
            {
                dc = Provinces.GetListByColumn("Fid", proStr);
            }
            if (dc.Count > 0)
            {
                str.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                int cityid = 0;
                // As with provinces, a numeric cityStr that matches no child leaves every option
                // unmarked.
                if (PelneLor.Common.WebUtility.isNumeric(cityStr))
                {
                    cityid = Convert.ToInt32(cityStr);
                    str.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    str.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces i in dc)
                {
                    if (cityid == i.ID)
                    {
                        str.Append("<option value=" + i.ID + " selected='selected'>" + i.Province_city + "</option> ");
                    }
                    else
                    {
                        str.Append("<option value=" + i.ID + ">" + i.Province_city + "</option> ");
                    }
                }
                str.Append("</select>");
            }
            return str.ToString();
        }

        /// <summary>
        /// Lists the children of idstr with no placeholder option. It returns an empty string for a
        /// non-numeric ID or one with no children.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string Provinces_Borough(string idstr)
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces Provinces = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> dc = new List<PelneLor.Model.Provinces>();
            if (PelneLor.Common.WebUtility.isNumeric(idstr))
            {
                dc = Provinces.GetListByColumn("Fid", idstr);
            }
            if (dc.Count > 0)
            {
                str.Append("<select id=\"borough\" name=\"borough\" onchange=\"Borough(this)\">");
                foreach (PelneLor.Model.Provinces i in dc)
                {
                    str.Append("<option value=" + i.ID + " selected='selected'>" + i.Province_city + "</option> ");
                }
                str.Append("</select>");
            }
            return str.ToString();
        }

        /// <summary>
        /// Lists the children of cityStr with the option for borStr selected, following the same
        /// placeholder rule as the other preselecting overloads.
        /// </summary>
        private string Provinces_Borough(string cityStr, string borStr)
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces Provinces = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> dc = new List<PelneLor.Model.Provinces>();
            if (PelneLor.Common.WebUtility.isNumeric(cityStr))
            {
                dc = Provinces.GetListByColumn("Fid", cityStr);
            }
            if (dc.Count > 0)
            {
                str.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                int borid = 0;
                if (PelneLor.Common.WebUtility.isNumeric(borStr))
                {
                    borid = Convert.ToInt32(borStr);
                    str.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    str.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces i in dc)
                {
                    if (borid == i.ID)
                    {
                        str.Append("<option value=" + i.ID + " selected='selected'>" + i.Province_city + "</option> ");
                    }
                    else
                    {
                        str.Append("<option value=" + i.ID + ">" + i.Province_city + "</option> ");
                    }
                }
                str.Append("</select>");
            }
            return str.ToString();
        }
    }
}
