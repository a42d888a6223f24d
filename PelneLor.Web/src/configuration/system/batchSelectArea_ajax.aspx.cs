/*
 * Returns one level of the region tree as HTML for an area picker. On first load, newsstr reads
 * the children of the ParentId region (0 when ParentId is absent or empty) and writes them into
 * newsList. A region that has children of its own gets an expand image and a hidden child
 * container; any other region gets a plain image.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PelneLor.BLL;
namespace PelneLor.Web.configuration.system
{
    public partial class batchSelectArea_ajax : System.Web.UI.Page
    {
        BLL.Provinces datab = new BLL.Provinces();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //禁止IE缓存
                Response.CacheControl = "no-cache";
                // No-cache and immediate expiry make the browser fetch each level fresh instead of
                // reusing a stored copy.
                Response.Expires = 0;
                newsList.InnerHtml = newsstr();
            }
        }

        private string newsstr()
        {
            string strId = Request.QueryString["ParentId"];           
            if (strId == "" || strId == null)
            {
                strId = "0";
            }
            else
            {
                strId = strId.ToString();
            }
            string result = string.Empty;

            // Each region costs one more query to decide whether it can be expanded.
            List<PelneLor.Model.Provinces> list = datab.GetListByColumn("Fid", strId);
            foreach (PelneLor.Model.Provinces pro in list)
            {
                List<PelneLor.Model.Provinces> ChildrenList = datab.GetListByColumn("Fid", pro.ID);
                if (ChildrenList.Count > 0)
                {
                    // The child container with id 'Parent' plus the region ID starts hidden, and
                    // SwitchImg receives that ID.
                    result += "<div><img src=\"../../Admin/images/b.gif\" alt=\"点击展开子栏目\"  border=\"0\" class=\"LableItem\" onClick=\"javascript:SwitchImg(this,'" + pro.ID + "');\" />&nbsp;<span id=\"" + pro.ID + "\" class=\"LableItem\" ondblclick=\"ReturnValue();\" onClick=\"SelectLable(this);sFiles('" + pro.ID + "','" + pro.Province_city + "');\">" + pro.Province_city + "</span><div id=\"Parent" + pro.ID + "\" class=\"SubItem\" HasSub=\"True\" style=\"height:100%;display:none;\"></div></div>";
                }
                else
                {
                    result += "<div><img src=\"../../Admin/images/s.gif\" alt=\"没有子栏目\"  border=\"0\" class=\"LableItem\" />&nbsp;<span id=\"" + pro.ID + "\" class=\"LableItem\" ondblclick=\"ReturnValue();\" onClick=\"SelectLable(this);sFiles('" + pro.ID + "','" + pro.Province_city + "');\">" + pro.Province_city + "</span></div>";
                }
            }
            // The reply is 'Succee|||id|||html' when any region was found and 'Fail|||id|||'
            // otherwise; the parent ID is HTML-encoded in both forms.
            if (result != string.Empty)
                result = "Succee|||" + HttpUtility.HtmlEncode(strId) + "|||" + result;
            else
                result = "Fail|||" + HttpUtility.HtmlEncode(strId) + "|||";

            return result;            
        }
    }
}
