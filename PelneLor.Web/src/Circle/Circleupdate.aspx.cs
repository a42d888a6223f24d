/*
 * Builds and saves the edit form for a small circle. On the first request Page_Load registers the
 * class with AjaxPro, so that its [AjaxMethod] members can be called from client script. It then
 * writes the template content with its {$InfoList$} placeholder replaced by the HTML from add().
 * add() loads the circle named by qz_ID and assembles the form with the category list from Option
 * and the region lists from Provinces and Provinces_City; the province and city methods also
 * answer client calls. The client sends the edited values back through tj, which writes them to
 * the circle record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;
using AjaxPro;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.TemplateAction;
using PelneLor.Common;

namespace PelneLor.Web.Circle
{
    public partial class Circleupdate : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page output goes out through Response.Write, and only on the first request.
            if (!Page.IsPostBack)
            {
                // Lets client script call this class's [AjaxMethod] members, such as tj and the
                // province and city lists.
                Utility.RegisterTypeForAjax(typeof(Circleupdate));
                Response.Write(TemplateDo.GetAnalysisContent(7, 31).Replace("{$InfoList$}", add()));
            }


        }
        /// <summary>
        /// Returns the form HTML. With qz_ID present, it prefills name, keywords, introduction and
        /// announcement from that circle and marks the stored open level and join method; without
        /// it the fields start empty and both radio groups default to 0.
        /// </summary>
        protected string add()
        {
            string qzmc = "";
            string gjz = "";
            string qzflid = "";
            string dqid = "";
            string sfid = "";
            string kfdjid = "";
            string jrfsid = "";
            string qzsmid = "";
            string qzggid = "";

            string tpid = "";

            int czdid = 1;


            PelneLor.BLL.GarrenixEstablish tb = new PelneLor.BLL.GarrenixEstablish();
            List<PelneLor.Model.GarrenixEstablish> listth;
            // qz_ID must match a record, since the first element is read without checking the
            // count.
            if (Request["qz_ID"] != null)
            {
                listth = tb.GetListByColumn("ID", Request["qz_ID"].ToString());
                qzmc = listth[0].Garrenixname;
                gjz = listth[0].Garrenixnamegj;
                qzflid = listth[0].GarrenixID.ToString();
                dqid = listth[0].Province;
                sfid = listth[0].City;
                kfdjid = listth[0].Opengrade.ToString();
                jrfsid = listth[0].Joinaway.ToString();
                tpid = listth[0].Picture.ToString();
                qzsmid = listth[0].Briefintroduction;
                qzggid = listth[0].Announce;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" <form name='theForm'>");
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr class='TrTitle' height='25'><td height='26' colspan='9' bgcolor='#EEEEEE' >修改圈子</td></tr>");
            // The hidden nameid1 input carries qz_ID into the page, HTML-encoded so that the value
            // stays inside the attribute.
            sb.Append(string.Format("<td><input type='hidden'  name='name' id='czname'/></td><td><input type='hidden'  name='name1' id='nameid1' value='{0}'/></td>", HttpUtility.HtmlEncode(Request["qz_ID"])));
            sb.Append(string.Format("<tr><td with='30%'><div align='right'>小圈子名称：</div></td><td><input type='text'  name='name' id='nameid' value='{0}'/></td></tr>", HttpUtility.HtmlEncode(qzmc)));
            sb.Append(string.Format("<tr><td with='30%'><div align='right'>小圈子关键词：</div></td><td><input type='text'  name='yhm' id='yhm' value='{0}'/></td><td></td></tr>", HttpUtility.HtmlEncode(gjz)));
            sb.Append("<tr><td with='30%'><div align='right'> 小圈子分类：</div></td> <td>" + Option(czdid) + " </td></tr>");
            sb.Append("<tr><td with='30%'><div align='right'>地域：</div></td> <td>" + Provinces("1") + " 省<label id='city'>" + Provinces_City("1", "2") + "</label></td></tr>");


            // For a loaded circle, one row is emitted for a stored value of 0, 1 or 2; any other
            // stored value emits no open-level row at all.
            if (Request["qz_ID"] != null)
            {
                if (kfdjid == "0")
                {
                    sb.Append(string.Format("<tr><td with='30%'><div align='right'>开放等级：</div></td><td><input  type='radio' checked='true' name='kf' value='0'/>全公开<input  type='radio' name='kf' value='1' />半公开<input  type='radio' name='kf' value='2'/>全封闭</td></tr>", ""));
                }
                if (kfdjid == "1")
                {
                    sb.Append(string.Format("<tr><td with='30%'><div align='right'>开放等级：</div></td><td><input  type='radio' name='kf' value='0'/>全公开<input  type='radio' checked='true' name='kf' value='1' />半公开<input  type='radio' name='kf' value='2'/>全封闭</td></tr>", ""));
                }
                if (kfdjid == "2")
                {
                    sb.Append(string.Format("<tr><td with='30%'><div align='right'>开放等级：</div></td><td><input  type='radio' name='kf' value='0'/>全公开<input  type='radio'  name='kf' value='1' />半公开<input  type='radio' name='kf' checked='true' value='2'/>全封闭</td></tr>", ""));
                }
            }
            else
            {

                sb.Append(string.Format("<tr><td with='30%'><div align='right'>开放等级：</div></td><td><input  type='radio' checked='true' name='kf' value='0'/>全公开<input  type='radio' name='kf' value='1' />半公开<input  type='radio' name='kf' value='2'/>全封闭</td></tr>", ""));

            }

            // The join method follows the same rule: the radio matching 0, 1 or 2 is checked, and
            // other stored values produce no row.
            if (Request["qz_ID"] != null)
            {
                if (jrfsid == "0")
                {
                    sb.Append(string.Format("<tr><td with='30%'><div align='right'>加入方式：</div></td><td><input type='radio' checked='true' name='kfo' value='0' />自由加入<input type='radio' name='kfo' value='1' />审批加入<input type='radio' name='kfo' value='2'/>邀请加入</td></tr>", ""));
                }
                if (jrfsid == "1")
                {
                    sb.Append(string.Format("<tr><td with='30%'><div align='right'>加入方式：</div></td><td><input type='radio' name='kfo' value='0' />自由加入<input type='radio' checked='true' name='kfo' value='1' />审批加入<input type='radio' name='kfo' value='2'/>邀请加入</td></tr>", ""));
                }
                if (jrfsid == "2")
                {
                    sb.Append(string.Format("<tr><td with='30%'><div align='right'>加入方式：</div></td><td><input type='radio' name='kfo' value='0' />自由加入<input type='radio' name='kfo' value='1' />审批加入<input type='radio' name='kfo' checked='true' value='2'/>邀请加入</td></tr>", ""));
                }
            }
            else
            {

                sb.Append(string.Format("<tr><td with='30%'><div align='right'>加入方式：</div></td><td><input type='radio' checked='true' name='kfo' value='0' />自由加入<input type='radio' name='kfo' value='1' />审批加入<input type='radio' name='kfo' value='2'/>邀请加入</td></tr>", ""));

            }


            // tj stores the picture as the fixed value m, whatever this input holds.
            sb.Append(string.Format("<tr><td with='30%'><div align='right'>标志图片：</div></td><td><input id='File1' type='file' runat='server'/></td></tr>", ""));
            // Introduction and announcement are HTML-encoded before they go between the textarea
            // tags, so stored markup shows as text.
            sb.Append(string.Format("<tr><td with='30%'><div align='right'>圈子说明：</div></td><td><textarea rows=''cols='50%' id='txtblbjl' dir='ltr'>" + HttpUtility.HtmlEncode(qzsmid) + "</textarea></td></tr>", ""));
            sb.Append(string.Format("<tr><td with='30%'><div align='right'>圈子公告：</div></td><td><textarea rows=''cols='50%' id='txtgg' dir='ltr'>" + HttpUtility.HtmlEncode(qzggid) + "</textarea></td></tr>", ""));
            // The confirm button is of type button, so a click runs the client tj function instead
            // of submitting the form.
            sb.Append(string.Format("<tr><td colspan='2'><div align='center'><input id='Button1' type='button' value='确定' onclick='return tj()' /></div></td></tr>", ""));
            sb.Append("</table>");
            sb.Append("</form>");
            return sb.ToString();
        }
        /// <summary>
        /// Builds a select of all circle categories, with each ID as the value and Ts_name as the
        /// text; an empty category list yields an empty string and no select.
        /// </summary>
        protected string Option(int czdid)
        {


            PelneLor.BLL.Garrenix ts = new PelneLor.BLL.Garrenix();
            StringBuilder sb = new StringBuilder();


            PelneLor.Model.Garrenix model = new PelneLor.Model.Garrenix();


            List<PelneLor.Model.Garrenix> listts = ts.GetAll();

            if (listts.Count > 0)
            {

                sb.Append(string.Format("<select id=\"Provincesc\" name=\"Provincesc\" >", ""));


                foreach (PelneLor.Model.Garrenix o in listts)
                {


                    sb.Append("<option value=" + o.ID + ">" + o.Ts_name + "</option> ");


                }


                sb.Append("</select>");
            }
            return sb.ToString();

        }








        /// <summary>
        /// Client-callable list of top-level regions, those with Fid 0, with the placeholder
        /// preselected; its onchange calls the client Province function. Returns an empty string
        /// when there are none.
        /// </summary>
        [AjaxMethod]
        public string Provinces()
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces bPro = new PelneLor.BLL.Provinces();

            PelneLor.BLL.GarrenixEstablish gBLL = new PelneLor.BLL.GarrenixEstablish();

            List<PelneLor.Model.Provinces> proDT = bPro.GetListByColumn("Fid", 0);
            if (proDT.Count > 0)
            {

              
                sb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                sb.Append("<option value='' selected>--请选择--</option>");
                foreach (PelneLor.Model.Provinces model in proDT)
                {

                    sb.Append("<option value=" + model.ID + ">" + model.Province_city + "</option> ");

                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }


        private string InitAddr(string linkmanID)
        {
            PelneLor.BLL.GarrenixEstablish gBLL = new PelneLor.BLL.GarrenixEstablish();

            int id = 0;
            if (WebUtility.isNumeric(linkmanID)) {
                id = Convert.ToInt32(linkmanID);
            }
            List<PelneLor.Model.GarrenixEstablish> model = gBLL.GetListByColumn("ID", 1);



            string provStr = model[0].Province;

            StringBuilder sb = new StringBuilder();

            if (model != null)
            {
                sb.Append("<tr><td>省份：</td><td><input type=\"hidden\" id=\"state\" name=\"state\" value=\"" + model[0].Province + "\"><div id=\"prov\">" + Provinces(model[0].Province) + "</div></td></tr>");
                sb.Append("<tr><td>城市：</td><td><input type=\"hidden\" id=\"cit\" name=\"cit\" value=\"" + model[0].City + "\"><div id=\"prov_city\">" + Provinces_City(model[0].Province, model[0].City) + "</div></td></tr>");
            }
            else
            {
                sb.Append("<tr><td>省份：</td><td><input type=\"hidden\" id=\"state\" name=\"state\" value=\"\"><div id=\"prov\"></div></td></tr>");
                sb.Append("<tr><td>城市：</td><td><input type=\"hidden\" id=\"cit\" name=\"cit\" value=\"\"><div id=\"prov_city\"></div></td></tr>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Overload that preselects the region whose ID equals str. A numeric str such as 12 leaves
        /// the placeholder unselected and marks option 12; a non-numeric str keeps id at 0 and
        /// selects the placeholder.
        /// </summary>
        [AjaxMethod]
        public string Provinces(string str)
        {
            StringBuilder sb = new StringBuilder();


            PelneLor.BLL.Provinces bPro = new PelneLor.BLL.Provinces();

            List<PelneLor.Model.Provinces> proDT = bPro.GetListByColumn("Fid", 0);
            if (proDT.Count > 0)
            {


                sb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                int id = 0;
                if (WebUtility.isNumeric(str))
                {
                    id = Convert.ToInt32(str.Trim());
                    sb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    sb.Append("<option value=''  selected='selected'>--请选择--</option>");
                }

                foreach (PelneLor.Model.Provinces model in proDT)
                {

                    // If no region has the numeric id, no option carries selected, and the browser
                    // shows the first option, the placeholder.
                    if (id == model.ID)
                    {
                        sb.Append("<option value=" + model.ID + " selected='selected'>" + model.Province_city + "</option> ");
                    }
                    else
                    {
                        sb.Append("<option value=" + model.ID + ">" + model.Province_city + "</option> ");
                    }
                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获得市
        /// </summary>
        [AjaxMethod]
        public string Provinces_City(string idstr)
        {
            // Client-callable city list: children of region idstr, with the placeholder selected
            // and no onchange handler. A region without children gives an empty string, which
            // leaves the city area empty.
            StringBuilder sb = new StringBuilder();


            PelneLor.BLL.Provinces bPro = new PelneLor.BLL.Provinces();


            List<PelneLor.Model.Provinces> proDT = bPro.GetListByColumn("Fid", idstr);

            if (proDT.Count > 0)
            {
                sb.Append("<select id=\"City\" name=\"City\">");
                sb.Append("<option value='' selected>--请选择--</option> ");
                foreach (PelneLor.Model.Provinces city in proDT)
                {
                    sb.Append("<option value=" + city.ID + ">" + city.Province_city + "</option> ");
                }

                sb.Append("</select>");
            }
            return sb.ToString();
        }


        /// <summary>
        /// 修改地区
        /// </summary>
        private string Provinces_City(string proStr, string cityStr)
        {

          

            string str = "";
            PelneLor.BLL.Provinces bPro = new PelneLor.BLL.Provinces();
            StringBuilder sb = new StringBuilder();

            List<PelneLor.Model.Provinces> model = new List<PelneLor.Model.Provinces>();
            
            
            
            // Children are fetched only for a numeric province id; otherwise the list stays empty
            // and the method returns an empty string.
            if (WebUtility.isNumeric(proStr))
            {
                model = bPro.GetListByColumn("Fid", proStr);
            }

            if (model.Count > 0)
            {


                sb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                int id = 0;
                // The city whose ID equals cityStr is preselected, by the same rule as the
                // province overload. Unlike the client-callable overload, this select calls
                // Citys(this) when it changes.
                if (WebUtility.isNumeric(cityStr))
                {
                    id = Convert.ToInt32(cityStr);
                    sb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    sb.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces mod in model)
                {

                    if (id == mod.ID)
                    {
                        sb.Append("<option value=" + mod.ID + " selected='selected'>" + mod.Province_city + "</option> ");
                    }
                    else
                    {
                        sb.Append("<option value=" + mod.ID + ">" + mod.Province_city + "</option> ");
                    }

                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }







        /// <summary>
        /// Session read access is requested because the method reads Session["MemberName"], and
        /// that key must be set or the ToString call throws.
        /// </summary>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public string tj(string nameh, string gjzh, string qzflh, string dqh, string sfh, string kfdjh, string jrfsh, string qzsmh, string idih, string qzggh)
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.GarrenixEstablish tb = new PelneLor.BLL.GarrenixEstablish();
            PelneLor.Model.GarrenixEstablish model = new PelneLor.Model.GarrenixEstablish();
            // The round trip through the short date string drops the time of day, so only the date
            // is stored.
            model.Datetime = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            model.Garrenixname = nameh;
            model.Garrenixnamegj = gjzh;
            // Category and record id must be numeric strings; otherwise Convert.ToInt32 throws.
            model.GarrenixID = Convert.ToInt32(qzflh);
            model.Member = Session["MemberName"].ToString();
            model.Opengrade = kfdjh;
            model.Joinaway = jrfsh;
            // Picture, Area and Merchandise get fixed values on every call, whatever the client
            // sent.
            model.Picture = "m";
            model.Area = "";
            model.Briefintroduction = qzsmh;
            model.Province = dqh;
            model.City = sfh;
            model.Announce = qzggh;
            model.ID = Convert.ToInt32(idih);
            model.Merchandise = "";
            tb.Amend(model);
            // The fixed string tjcg is the only value returned; failures come back as exceptions
            // instead.
            return "tjcg";
        }
    }


}
