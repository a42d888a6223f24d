/*
 * Returns one level of the product category tree for a script-driven picker. It reads ParentId
 * from the query string, defaulting to "0", and lists the categories with that father id. Each
 * category becomes a div with a clickable name. Categories that have children also get an
 * expanding image and an empty hidden "Parent" + id container marked HasSub. The result goes into
 * ProList as "Succee|||parent|||html", or as "Fail|||parent|||" when nothing matched.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PelneLor.Model;
using System.Collections.Generic;

namespace PelneLor.Web.configuration.system
{
    public class SelectCatetegories_ajax : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ProList;

        BLL.Pro_Categories datab = new BLL.Pro_Categories();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Disabling caching makes every expand request return current data rather than a
                // stored copy.
                Response.CacheControl = "no-cache";
                Response.Expires = 0;
                ProList.InnerHtml = newsstr();
            }
        }
        private string newsstr()
        {
            string parentID = Request.QueryString["ParentId"];
            if (parentID == "" || parentID == null)
            {
                parentID = "0";
            }
            else
            {
                parentID = parentID.ToString();
            }
            string returnStr = string.Empty;
            // Each category costs one more lookup to learn whether it has children, so 10
            // categories at this level mean 11 queries.
            List<Pro_Categories> list = datab.GetListByColumn("ProC_FatherID", parentID);
            foreach (Pro_Categories info in list)
            {
                List<Pro_Categories> menuList = datab.GetListByColumn("ProC_FatherID", info.ProC_ID);
                if (menuList.Count > 0)
                {
                    // The image passes the category id to SwitchImg, and the Parent + id div
                    // starts empty and hidden.
                    returnStr += "<div><img src=\"../../Admin/images/b.gif\" alt=\"点击展开子栏目\"  border=\"0\" class=\"LableItem\" onClick=\"javascript:SwitchImg(this,'" + info.ProC_ID + "');\" />" +
                        "&nbsp;<span id=\"" + info.ProC_ID + "\" class=\"LableItem\" ondblclick=\"ReturnValue();\" onClick=\"SelectLable(this);sFiles('" + info.ProC_ID + "','" + info.ProC_CategroiesName + "');\">" + info.ProC_CategroiesName + "</span>" +
                       "<div id=\"Parent" + info.ProC_ID + "\" class=\"SubItem\" HasSub=\"True\" style=\"height:100%;display:none;\"></div>" +
                        "</div>";
                }
                else
                {
                    // Leaf categories get a plain image with no click handler and no child
                    // container.
                    returnStr += "<div><img src=\"../../Admin/images/s.gif\" alt=\"没有子栏目\"  border=\"0\" class=\"LableItem\" />" +
                        "&nbsp;<span id=\"" + info.ProC_ID + "\" class=\"LableItem\" ondblclick=\"ReturnValue();\" onClick=\"SelectLable(this);sFiles('" + info.ProC_ID + "','" + info.ProC_CategroiesName + "');\">" + info.ProC_CategroiesName + "</span>" +
                        "</div>";
                }

            }
            //返回字符串-------------------------------------------------
            if (returnStr != string.Empty)
                returnStr = "Succee|||" + HttpUtility.HtmlEncode(parentID) + "|||" + returnStr;
            else
                returnStr = "Fail|||" + HttpUtility.HtmlEncode(parentID) + "|||";
            return returnStr;
        }

    }

}
