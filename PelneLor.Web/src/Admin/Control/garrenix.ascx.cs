/*
 * Builds the HTML for one drop-down listing every Garrenix record, as a string that the markup
 * reads from SelectList. Page_Load calls SelectContent on every request. SelectContent fetches all
 * records from the business layer and may write a top-level "0" option first. It then writes one
 * option per record, indented by how many comma-separated parts its Ts_Flid has, and pre-selects
 * the option whose ID equals strID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.DBUtility;//Please add references
using System.Data.SqlClient;
using PelneLor.Model;
using PelneLor.BLL;
using System.Collections.Generic;
namespace PelneLor.Web.Admin.Control
{
    public class Garrenix : System.Web.UI.UserControl
    {

        protected string SelectList;
        private string _id = string.Empty;
        protected string slingSelect1;
        protected string OKID;
        protected int  i=0;
        /// <summary>
        /// The host sets this before load. The getter turns null into an empty string, so the
        /// comparisons in SelectContent never see null.
        /// </summary>
        public string strID
        {
            get { return _id ?? ""; }
            set { _id = value; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            SelectContent();
        }
        protected void SelectContent()
        {
            PelneLor.BLL.Garrenix bll = new PelneLor.BLL.Garrenix();
            List<PelneLor.Model.Garrenix> ltn = bll.GetAll();
            slingSelect1 = "<select id=\"Garrenix1\" name=\"Garrenix1\" runat=\"server\">";
            // With strID empty, an unselected "0" option is written. With strID "0", that option
            // is written selected. Any other strID writes no "0" option at all, and only the
            // matching record's option is selected.
            if (strID != string.Empty && strID != null)
            {
                if (strID == "0")//第一级分类
                {
                    slingSelect1 += "<option value=\"0\" selected>作为一级分类</option>";
                }
            }
            else
            {
                slingSelect1 += "<option value=\"0\" >作为一级分类</option>";
            }
            if (ltn.Count > 0)
            {
                string[] s;
                string a;
                foreach (PelneLor.Model.Garrenix tn in ltn)
                {
                    string ltc = tn.Ts_Flid;

                    // Depth comes from the comma count. Ts_Flid "1,5,9" splits into three parts
                    // and gives three &nbsp;&nbsp; pairs before the ├ marker. A value with no
                    // comma still gives one pair.
                    s = ltc.Split(',');
                    a = "";
                    for (int i = 0; i < s.Length; i++)
                    {
                        a = a + "&nbsp;&nbsp;";
                    }
                    if (tn.ID.ToString() == strID)
                    {
                        slingSelect1 = slingSelect1 + "<option value=" + tn.ID.ToString() + " selected >" + a + "├" + tn.Ts_name + "</option>";
                    }
                    else
                    {
                        slingSelect1 = slingSelect1 + "<option value=" + tn.ID.ToString() + " >" + a + "├" + tn.Ts_name + "</option>";
                    }
                }
            }
            slingSelect1 += "</select>";
            SelectList = slingSelect1.ToString();

        }

    }
}
