/*
 * Adds a contact and address record for the logged-in member and builds the cascading region
 * selects for the form. Page_Load sends visitors without a non-empty MemberID in session back to
 * Default.aspx. On a non-postback request it reads the contact fields from Request.Params, runs
 * each through replaceStr and, when the required ones are present, saves them with the member's ID
 * and name through the BLL Add. It then redirects to DefaultLinkman.aspx. Provinces renders the
 * top-level select, and its onchange calls Province(value) in page script. Provinces_City and
 * Provinces_Borough are AjaxPro methods, registered in Page_Load, that return the next level's
 * select for a parent ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter
{
    public partial class LinkmanAdd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
            // Response.Redirect with one argument ends the request, so nothing below runs for a
            // visitor without a member ID; the empty-string case also clears the session key
            // first.
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../Default.aspx");
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Session["MemberID"]=null;
                    Response.Redirect("../Default.aspx");
                }
            }
            // Saving happens on a non-postback request, so the fields arrive as query or posted
            // form values through Request.Params instead of through server controls.
            if (!Page.IsPostBack)
            { 
                // Registered before the early returns below, so the AJAX proxies for the region
                // lookups are emitted even when nothing is saved.
                AjaxPro.Utility.RegisterTypeForAjax(typeof(LinkmanAdd));
                // A zero ID or empty name means no usable login, and the method returns without
                // saving, so the page just renders.
                int uUserID = Session["MemberID"] != null ? Convert.ToInt32(Session["MemberID"]) : 0;
                string cUserName =  Session["MemberName"] != null ? Session["MemberName"].ToString() : string.Empty;
                if(string.IsNullOrEmpty(cUserName)||uUserID==0)
                    return;
                
                Model.PelneLor_Linkman yl = new Model.PelneLor_Linkman();
                string cConnectName = WebUtility.replaceStr(Request.Params["linkman"]);
                string cMobile = WebUtility.replaceStr(Request.Params["mobile"]);//电话                
                string cConnectPhone = WebUtility.replaceStr(Request.Params["phone"]);//电话              
                string cConnectFax = WebUtility.replaceStr(Request.Params["fax"]);//传真                
                string state = WebUtility.replaceStr(Request.Params["state"]);////省、市、地区
                // The city value is read from the "cit" parameter.
                string city =WebUtility.replaceStr( Request.Params["cit"]);
                string county = WebUtility.replaceStr(Request.Params["county"]);
                string addr = WebUtility.replaceStr(Request.Params["addr"]);//详细地址
                string zip = WebUtility.replaceStr(Request.Params["zip"]);//邮编
                string cEmail = WebUtility.replaceStr(Request.Params["email"]);//邮件                
                // Only name, address, phone and email are required; mobile, fax, state, city,
                // county and zip may be empty and are stored as given.
                if(string.IsNullOrEmpty(cConnectName)||string.IsNullOrEmpty(addr)||string.IsNullOrEmpty(cConnectPhone)||string.IsNullOrEmpty(cEmail))
                    return;
                yl.cConnectName     =cConnectName;
                yl.cMobile          =cMobile;
                yl.cConnectPhone     =cConnectPhone;
                yl.cConnectFax	    =cConnectFax;
                yl.state	        =state;
                yl.city	            =  city;
                yl.county	        =county;
                yl.addr	            =addr;
                yl.zip	            =zip;
                yl.cEmail	        =cEmail;
                yl.uUserID	        =uUserID;
                yl.cUserName        =cUserName;
                PelneLor.BLL.PelneLor_Linkman bll = new PelneLor.BLL.PelneLor_Linkman();
                int Res =  bll.Add(yl);
                Label1.Text = Res.ToString();
                // The true argument ends the response here, so a successful add never renders this
                // page.
                Response.Redirect("DefaultLinkman.aspx", true);
            }
        }

        /// <summary>
        /// 设置省
        /// </summary>
        /// <returns></returns>
        public string Provinces()
        {
            // Top-level regions are the rows whose Fid is 0; with none, an empty string is
            // returned and no select is shown.
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", 0);
            if (list.Count > 0)
            {
                // The onchange passes the chosen region's ID to the page's Province function,
                // which asks for the next level; the first option has an empty value to mark that
                // nothing is chosen.
                sb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this.value)\">");
                sb.Append("<option value='' selected>--请选择--</option>");
                foreach (var model in list)
                {
                    sb.Append("<option value=" + model.ID + ">" + model.Province_city + "</option> ");

                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 加载省
        /// </summary>
        /// <param name="idstr"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod()] //js　调取
        public string Provinces_City(string idstr)
        {
           StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            // Rows whose Fid equals the chosen province's ID form the city list; onchange passes
            // the chosen city to Citys for the county level.
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", idstr);
            if (list.Count > 0)
            {
                sb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this.value)\">");
                sb.Append("<option value='' selected>--请选择--</option> ");
                foreach (var model in list)
                {
                    sb.Append("<option value=" + model.ID + ">" + model.Province_city + "</option> ");

                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 加载市县
        /// </summary>
        /// <param name="idstr"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod()] //js　调取
        public string Provinces_Borough(string idstr)
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            // Rows under the chosen city become the county list, which has no placeholder option.
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", idstr);
            if (list.Count > 0)
            {
                sb.Append("<select id=\"borough\" name=\"borough\">");
                foreach (var model in list)
                {
                    // Every option is marked selected; in a single select, HTML keeps only the
                    // last marked option selected, so the last county is shown chosen by default.
                    sb.Append("<option value=" + model.ID + " selected>" + model.Province_city + "</option> ");

                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }
    }
}
