/*
 * Previews a custom label: the label's stored content is fetched by LabelID and run through
 * GetStringData.GetResultStr into msg, while LabelName is copied to msgName. Without a LabelID
 * nothing is loaded and both fields stay empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.Common;


namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_ViewCusLabel : System.Web.UI.Page
    {
        public string msg = "";
        public string msgName = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request["LabelID"]))
            {
                msgName = Request["LabelName"];
                try
                {
                    // Reads CusLabel_Content from the first row of the first table. When no row
                    // exists this throws, and the catch leaves msg empty.
                    string content = CusLabelDo.GetCusLabel(Request["LabelID"]).Tables[0].Rows[0]["CusLabel_Content"].ToString();
                    TemplateAction.GetStringData gsd = new GetStringData();
                    msg = gsd.GetResultStr(content);
                }
                catch { }
            }
        }
    }
}
