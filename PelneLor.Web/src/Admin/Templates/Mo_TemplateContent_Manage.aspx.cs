/*
 * Lists templates twenty per page, filtered by scheme, channel, type and default flag taken from
 * the query string. Page_Load checks the view permission and reads the page number, and on the
 * first request it binds the list when TP_ID is present. BindData builds the filter and sort
 * order, fetches the page through DataSelect and stores the pager HTML in ShowPageText. The copy
 * and delete buttons check their own permissions, act on the row id, then call BindData again with
 * the same query-string filters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PowerTree;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_TemplateContent_Manage : System.Web.UI.Page
    {
        /// <summary>
        /// Current page number, read by BindData when it requests data; stays 1 unless the page
        /// parameter parses.
        /// </summary>
        public int pageIndexNow = 1;
        public string ShowPageText = "";
        global::Shop.Web.UI.BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010002000", PowerPanel.PowerType.view))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    // A non-numeric page value makes Convert.ToInt32 throw, and the catch falls
                    // back to page 1.
                    pageIndexNow = Convert.ToInt32(Request.QueryString["page"]);
                }
                catch
                {
                    pageIndexNow = 1;
                }
            }
            else
            {
                pageIndexNow = 1;
            }
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["TP_ID"]))
                {
                    BindData(Request["TP_ID"], Request["Channel_ID"], Request["Type_ID"],Request["IsDefault"]);
                }
            }
        }

        public void BindData(string _tp_Id, string _channelId, string _type, string _isDefault)
        {
            // Starts with a base condition so that each later filter can simply be appended with
            // and.
            string strWhere = " Mo_ID<>0 ";
            string _order = "";
            int tpId;
            int channelId;
            int typeId;
            // Only values that parse as integers are appended, so just digits enter the clause.
            // With TP_ID=3 and Channel_ID=5 the clause becomes Mo_ID<>0 and Mo_Tp=3 and
            // Mo_Channel=5, and the order becomes Mo_Type.
            if (!string.IsNullOrEmpty(_tp_Id) && int.TryParse(_tp_Id, out tpId))
            {
                strWhere += "  and   Mo_Tp=" + tpId;
                // A scheme filter alone sorts by channel; a channel filter then overrides this to
                // sort by type.
                _order = "Mo_Channel";
            }
            if (!string.IsNullOrEmpty(_channelId) && int.TryParse(_channelId, out channelId))
            {
                strWhere += "  and   Mo_Channel=" + channelId;
                _order = "Mo_Type"; 
            }
            if (!string.IsNullOrEmpty(_type) && int.TryParse(_type, out typeId))
            {
                strWhere += "  and   Mo_Type=" + typeId;
            }
            // Only the exact value 1 limits the list to default templates; any other value or none
            // shows all.
            if (_isDefault == "1")
            {
                strWhere += "  and   Mo_IsDefault=1";
            }
            DataSelect ds = new DataSelect();
            Templates_List.DataSource = ds.GetData("YX_Templates", pageIndexNow, 20, "Mo_ID,Mo_Name,Mo_Tp,Mo_Channel,Mo_Type,Mo_Content,Mo_IsDefault", "Mo_ID", strWhere, _order);
            this.Templates_List.DataBind();
            // The pager links repeat the raw query values, so moving between pages keeps the same
            // filters.
            this.ShowPageText = ds.PageText("?TP_ID=" + Request["TP_ID"] + "&Channel_ID=" + Request["Channel_ID"] + "&Type_ID=" + Request["Type_ID"] + "&IsDefault=" +Request["IsDefault"]);
        }

        protected void copyBTN_OnClick(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010001007", PowerPanel.PowerType.check))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有复制模板的权限！", "../index.aspx");
            }
            else
            {
                // CommandArgument holds the template id; int.Parse throws if it is not numeric.
                string _id = ((LinkButton)sender).CommandArgument;

                TemplateDo.CopyTemplateContent(int.Parse(_id));

                // Rebinding with the same filters refreshes the list so the copy appears.
                BindData(Request["TP_ID"], Request["Channel_ID"], Request["Type_ID"], Request["IsDefault"]);
            }
        }
        protected void delBtn_OnClick(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010002003", PowerPanel.PowerType.del))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有删除模板的权限！", "../index.aspx");
            }
            else
            {
                string _id = ((LinkButton)sender).CommandArgument;
                TemplateDo.DelTemplateContent(int.Parse(_id));

                // Rebinding afterwards drops the deleted row from the list.
                BindData(Request["TP_ID"], Request["Channel_ID"], Request["Type_ID"], Request["IsDefault"]);
            }
        }
    }
}
