/*
 * Writes an iframe into select_iframe. The first |-separated part of the FileType query value
 * chooses the source page, and the heights value sets the height.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PelneLor.Web.configuration.system {
    public partial class iframe : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                Response.CacheControl = "no-cache";
            }
            string sh = Request.QueryString["heights"];
            select_iframe.InnerHtml = select_iframelist(sh);

        }

        private string select_iframelist(string sh) {

            string returnstr = "";

            string url_string = "";

            string FileTypes = Request.QueryString["FileType"];
            // FileType must be present, since Split is called on it directly; an unknown first
            // part leaves the src empty.
            string[] Types = FileTypes.Split('|');

            switch (Types[0]) {
                case "newsclass":
                    url_string = "../../configuration/system/selectArea.aspx";
                    break;
                case "Productclass":
                    url_string = "../../configuration/system/selectProCategories.aspx";
                    break;
                case "batchArea":
                    url_string = "../../configuration/system/batchSelectArea.aspx";
                    break;
                default:
                    break;
            }
            // heights is attribute-encoded and followed by px, so heights=300 gives
            // height="300px".
            returnstr += "<iframe src=\"" + url_string + "\" frameborder=\"0\" id=\"select_main\" scrolling=\"yes\" name=\"select_main\" width=\"100%\" height=\"" + HttpUtility.HtmlAttributeEncode(sh) + "px\" />";
            return returnstr;
        }
    }
}
