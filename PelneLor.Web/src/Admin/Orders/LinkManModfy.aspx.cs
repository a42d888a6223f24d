/*
 * Edits the consignee contact and address of one order. The page answers two kinds of request. A
 * form post carrying Option and ID gets back only a bare city or district select element, after
 * which the response ends. The normal page, on first load, fills the text boxes and three chained
 * region selects from the order named by the OrderID query value. ConsigneeProvince holds a
 * comma-separated province,city,district triple. proAddr re-reads it by orderId for each select,
 * and Button1_Click rebuilds it from the posted Provinces, City and borough fields before saving
 * with Amend and returning to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.DBUtility;
using PelneLor.Common;
using System.Text;
using Shop.Web.UI;
using AjaxPro;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Orders
{
    public class LinkManModfy : System.Web.UI.Page
    {
        protected Label Label2;
        protected Label Label1;
        protected TextBox TextBox5;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected TextBox TextBox6;
        protected Button Button1;
        protected Button Button2;

        private PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        private BasePage bp = null;
        /// <summary>
        /// These three hold select markup that BindInfo fills for the first render; they stay empty
        /// on every other request.
        /// </summary>
        protected string Provinces = "";//选择省对象;
        protected string City = "";//选择市;
        protected string Borough = "";//选择区
        /// <summary>
        /// Set again from the query string on each request, since page fields do not survive
        /// postbacks. proAddr and Button1_Click both read it.
        /// </summary>
        private string orderId = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(LinkManModfy));
            if (Request.QueryString["OrderID"] != null)
            {
                orderId = Request.QueryString["OrderID"];
            }

            // A post with both Option and ID non-blank is treated as a region request and never
            // reaches the binding branch.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string serach = Request.Form["Option"].Trim();
                switch (serach)
                {
                    // For "city", ID is a province ID and the reply lists its child regions. For
                    // "Borough", ID is a city ID and the reply lists its districts.
                    case "city":
                        string ID1 = Request.Form["ID"].Trim();
                        Provinces_City(ID1);
                        break;
                    case "Borough":
                        string ID2 = Request.Form["ID"].Trim();
                        Provinces_Borough(ID2);
                        break;
                    default:
                        break;
                }
                // Ending here returns only the select markup. An unknown option, or a region with
                // no children, returns nothing.
                Response.End();
            }
            else
            {
                if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                    {
                        //修改联系人地址的权限
                        if (!PowerTree.PowerPass.isPass("006004004", PowerTree.PowerPanel.PowerType.读写))
                        {
                            bp = new BasePage();
                            bp.PageError("对不起，你没有修改联系人地址的权限！", "../index.aspx");

                        }
                        orderId = Request.QueryString["OrderID"];
                    // Any exception while binding is caught with nothing done, so the form then
                    // renders with whatever was filled before it.
                    try
                    {
                        BindInfo(orderId);
                    }
                    catch
                    { }
                    }
                }
            }

        }
        //绑定信息
        private void BindInfo(string orderId)
        {
            // Only an OrderID that matches exactly one order fills the form. Zero or several
            // matches leave it blank.
            List<PelneLor.Model.Orders>  liorder = bll.GetListByColumn("OrderID", orderId);
            if (liorder.Count == 1)
            {

                Label1.Text = liorder[0].ConsigneeName;
                TextBox5.Text = liorder[0].ConsigneeRealName;
                TextBox1.Text = liorder[0].ConsigneeAddress;
                TextBox2.Text = liorder[0].ConsigneeZip;
                TextBox3.Text = liorder[0].ConsigneeTel;
                TextBox4.Text = liorder[0].ConsigneePhone;
                TextBox6.Text = liorder[0].ConsigneeFax;
                string ordetstr = liorder[0].ConsigneeProvince;
                // A stored "3,45,310" splits into three parts: province 3 is pre-selected, the
                // cities shown are children of 3, and the districts shown are children of 45. The
                // value needs at least two commas for the part lookups here and in the helpers.
                string[] str = ordetstr.Split(',');
                Provinces = Provincess(str[0] != string.Empty ? str[0] : "");

                City = Provinces_City1(str[0] != string.Empty ? str[0] : "");

                Borough = Provinces_Borough1(str[1] != string.Empty ? str[1] : "");
            }
        }
        ////生成省的下列表
        protected string Provincess(string ProvincesId)
        {
            StringBuilder stb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            // Top-level regions are those with Fid 0. An empty ProvincesId marks none as selected.
            // When no regions exist, the result is an empty string with no select element.
            List<PelneLor.Model.Provinces> idll = bll.GetListByColumn("Fid", 0);
            if (idll.Count > 0)
            {
                stb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this.value)\">");
                foreach (PelneLor.Model.Provinces pro in idll)
                {
                    if (ProvincesId != string.Empty && ProvincesId == pro.ID.ToString())//相等默认选中
                    {
                        stb.Append("<option value=" + pro.ID + " selected>" + pro.Province_city + "</option> ");
                    }
                    else
                    {
                        stb.Append("<option value=" + pro.ID + ">" + pro.Province_city + "</option> ");
                    }
                }
                stb.Append("</select>");
            }
            return stb.ToString();
        }
        //获取市的值
        private void Provinces_City(string idstr)
        {

            string dateaddr = proAddr();
            string[] address = dateaddr.Split(',');
            StringBuilder strgs = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> idll = bll.GetListByColumn("Fid", idstr);

            if (idll.Count > 0)
            {
                strgs.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this.value)\">");

                foreach (PelneLor.Model.Provinces pro in idll)
                {
                    // Part 1 of the stored triple is the city. An empty part selects nothing.
                    if (address[1] != string.Empty && address[1].ToString() == pro.ID.ToString())//相等默认选中
                    {
                        strgs.Append("<option value=" + pro.ID + " selected>" + pro.Province_city + "</option> ");
                    }
                    else
                    {
                        strgs.Append("<option value=" + pro.ID + ">" + pro.Province_city + "</option> ");
                    }
                }
                strgs.Append("</select>");

            }
            Response.Write(strgs.ToString());
        }
        /// <summary>
        /// String-returning twin of Provinces_City, used by BindInfo to render the page's first
        /// City select.
        /// </summary>
        private string Provinces_City1(string idstr)
        {

            string dateaddr = proAddr();
            string[] address = dateaddr.Split(',');
            StringBuilder strgs = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> idll = bll.GetListByColumn("Fid", idstr);
            if (idll.Count > 0)
            {
                strgs.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this.value)\">");

                foreach (PelneLor.Model.Provinces pro in idll)
                {
                    if (address[1] != string.Empty && address[1].ToString() == pro.ID.ToString())//相等默认选中
                    {
                        strgs.Append("<option value=" + pro.ID + " selected>" + pro.Province_city + "</option> ");
                    }
                    else
                    {
                        strgs.Append("<option value=" + pro.ID + ">" + pro.Province_city + "</option> ");
                    }
                }
                strgs.Append("</select>");

            }
            return strgs.ToString();
        }
        //获取区的值
        private void Provinces_Borough(string idstr)
        {
            string dateaddr = proAddr();
            string[] address = dateaddr.Split(',');
            StringBuilder strgs = new StringBuilder();

            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> idll = bll.GetListByColumn("Fid", idstr);

            if (idll.Count > 0)
            {
                strgs.Append("<select id=\"borough\" name=\"borough\">");

                foreach (PelneLor.Model.Provinces pro in idll)
                {
                    if (address[2] != string.Empty && address[2].ToString() == pro.ID.ToString())//相等默认选中
                    {
                        strgs.Append("<option value=" + pro.ID + " selected>" + pro.Province_city + "</option> ");
                    }
                    else
                    {
                        strgs.Append("<option value=" + pro.ID + ">" + pro.Province_city + "</option> ");
                    }
                }
                strgs.Append("</select>");

            }
            Response.Write(strgs.ToString());
        }
        //获取区的值
        private string Provinces_Borough1(string idstr)
        {
            string dateaddr = proAddr();
            string[] address = dateaddr.Split(',');
            StringBuilder strgs = new StringBuilder();

            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> idll = bll.GetListByColumn("Fid", idstr);

            if (idll.Count > 0)
            {
                strgs.Append("<select id=\"borough\" name=\"borough\">");

                foreach (PelneLor.Model.Provinces pro in idll)
                {
                    // There is no empty check here. An empty district part equals no region ID, so
                    // the outcome matches the other helpers.
                    if (address[2] == pro.ID.ToString())//相等默认选中
                    {
                        strgs.Append("<option value=" + pro.ID + " selected>" + pro.Province_city + "</option> ");
                    }
                    else
                    {
                        strgs.Append("<option value=" + pro.ID + ">" + pro.Province_city + "</option> ");
                    }
                }
                strgs.Append("</select>");

            }
            return strgs.ToString();
        }
        /// <summary>
        /// 返回地址值
        /// </summary>
        /// <returns></returns>
        protected string proAddr()
        {
            string str = "";
            List<PelneLor.Model.Orders> liorder = bll.GetListByColumn("OrderID", orderId);
            if (liorder.Count > 0)
            {
                str = liorder[0].ConsigneeProvince;
            }
            return str;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            //修改联系人地址的权限
            if (!PowerTree.PowerPass.isPass("006004004", PowerTree.PowerPanel.PowerType.读写))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改联系人地址的权限！", "../index.aspx");
                return;
            }
            PelneLor.Model.Orders linkMan = new PelneLor.Model.Orders();

            List<PelneLor.Model.Orders> liorder = bll.GetListByColumn("OrderID", orderId);
            if (liorder != null && liorder.Count > 0)
            {
                // The loaded order is changed in place, so fields not on the form keep their
                // stored values. Label1 carries the consignee name back unchanged.
                linkMan = liorder[0];
                linkMan.ConsigneeName = Label1.Text;
                linkMan.ConsigneeRealName = WebUtility.replaceStr(TextBox5.Text.Trim());
                linkMan.ConsigneeAddress = WebUtility.replaceStr(TextBox1.Text.Trim());
                linkMan.ConsigneeZip = WebUtility.replaceStr(TextBox2.Text.Trim());
                linkMan.ConsigneeTel = WebUtility.replaceStr(TextBox3.Text.Trim());
                linkMan.ConsigneePhone = WebUtility.replaceStr(TextBox4.Text.Trim());
                linkMan.ConsigneeFax = WebUtility.replaceStr(TextBox6.Text.Trim());
                //地区参数
                string province = Request.Params["Provinces"] != null ? Request.Params["Provinces"].ToString() : "";
                string city = Request.Params["City"] != null ? Request.Params["City"].ToString() : "";
                string borough = Request.Params["borough"] != null ? Request.Params["borough"].ToString() : "";
                linkMan.ConsigneeProvince = province + "," + city + "," + borough;
                // A failure in Amend is caught with nothing done, and the redirect below still
                // follows.
                try
                {

                    bll.Amend(linkMan);

                }
                catch
                {

                }
            }
            // The redirect happens whether or not an order matched. Passing true ends the
            // response.
            Response.Redirect("LinkManLManager.aspx", true);
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the list without saving anything.
            Response.Redirect("LinkManLManager.aspx", true);
        }
    }
}
